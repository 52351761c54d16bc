using UnityEngine;
using UnityEngine.UI;

public class PlayerManager : MonoBehaviour
{
    public KeyCode button;
    public Transform LeftExit;
    public Transform RightExit;
    void Start(){
    }
    void OnTriggerStay(Collider other)
    {

      if(Input.GetKeyDown("right"))
      {
          if(other.transform.position[0]>0)
          {
              other.gameObject.transform.Rotate(0,90,0);
              other.GetComponent<VoterBehaviour>().SetVotingBooth(RightExit);
          }
      }
      if(Input.GetKeyDown("left"))
      {
          if(other.transform.position[0]<0)
          {
              other.gameObject.transform.Rotate(0,-90,0);
              other.GetComponent<VoterBehaviour>().SetVotingBooth(LeftExit);
          }
      }
    }
}
