/*
 * Moves a character toward its assigned target each frame and sets its walking animation from the
 * chosen level's value.
 */
using UnityEngine;

public class VoterBehaviour : MonoBehaviour
{
    Rigidbody m_Rigidbody;
    Animator m_Animator;
    private Transform votingBooth;
    // Start is called before the first frame update
    void Start()
    {
        m_Animator = GetComponent<Animator>();
        m_Rigidbody = GetComponent<Rigidbody>();
        // Rotation is frozen so physics cannot tip the body. Calls to Rotate on its Transform
        // still turn it.
        m_Rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, votingBooth.position, 0.5f * Time.deltaTime);
        m_Animator.SetFloat("Forward", MenuManagement.iLevel, 0.1f, Time.deltaTime);
        if (Input.GetKeyDown(KeyCode.Escape)){
            // Escape ends the round by setting lives and time to zero, which the timer tick then
            // reads.
            UIManager.lifeNum = 0;
            UIManager.timerNum = 0;
        }
    }

    public void SetVotingBooth(Transform _votingBooth)
    {
        votingBooth = _votingBooth;
    }
}
