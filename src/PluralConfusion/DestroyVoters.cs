/*
 * Trigger zone that removes characters reaching it: a voter costs one life, a criminal costs
 * nothing, and a saboteur adds ten points.
 */
using UnityEngine;

public class DestroyVoters : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        switch (other.tag)
        {
            // Lives stop decreasing at zero, and the label is only refreshed when a life is taken.
            case "Voter": {if (UIManager.lifeNum > 0) {UIManager.lifeNum -=1; UIManager.LiveCounterText(UIManager.lifeNum);}
                Destroy(other.gameObject); break;}
            case "Criminal": {
                Destroy(other.gameObject);
                break;
                }
            case "Saboteur": {
                UIManager.counter +=10;
                UIManager.UpdateText(UIManager.counter);
                Destroy(other.gameObject);
                break;
                }
        }
    }
}
