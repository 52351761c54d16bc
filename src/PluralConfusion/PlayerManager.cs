/*
 * Turns characters inside its trigger toward the left or right exit when the matching arrow key is
 * pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerManager : MonoBehaviour
{
    public KeyCode button;
    public Transform LeftExit;
    public Transform RightExit;
    bool right, left, turnRight, turnLeft;
    void Start(){
    }
    void Update()
    {
        // Presses are held with |= until the next physics step, so one caught by Update is not
        // lost between FixedUpdates.
        right |= Input.GetKeyDown("right");
        left |= Input.GetKeyDown("left");
    }
    void FixedUpdate()
    {
        (turnRight, turnLeft, right, left) = (right, left, false, false);
    }
    void OnTriggerStay(Collider other)
    {

      if(turnRight)
      {
          // Only characters on the key's side of x = 0 turn.
          if(other.transform.position.x>0)
          {
              other.gameObject.transform.Rotate(0,90,0);
              other.GetComponent<VoterBehaviour>().SetVotingBooth(RightExit);
          }
      }
      if(turnLeft)
      {
          if(other.transform.position.x<0)
          {
              other.gameObject.transform.Rotate(0,-90,0);
              other.GetComponent<VoterBehaviour>().SetVotingBooth(LeftExit);
          }
      }
    }
}
