/*
 * Scores characters that reach a booth. A voter adds a point and a criminal takes one away. A
 * saboteur sets score, lives and timer to zero, which ends the round on the next tick.
 */
using UnityEngine;

public class VotingBooth : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        switch (other.tag)
        {
            case "Voter": {
                UIManager.counter +=1;
                UIManager.UpdateText(UIManager.counter);
                Destroy(other.gameObject);
                break;
                }
            case "Criminal": {
                UIManager.counter -=1;
                UIManager.UpdateText(UIManager.counter);
                Destroy(other.gameObject);
                break;
                }
            case "Saboteur": {
                UIManager.counter = 0;
                UIManager.UpdateText(UIManager.counter);
                UIManager.lifeNum=0;
                UIManager.LiveCounterText(UIManager.lifeNum);
                UIManager.timerNum=0;
                // The label is written here because the ending tick stops the timer without
                // updating it.
                UIManager.timer.text = UIManager.timerNum.ToString();
                Destroy(other.gameObject);
                break;
                }
        }

    }
}
