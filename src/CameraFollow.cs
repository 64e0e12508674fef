/*
 * Eases the camera toward a target object each frame, with a speed proportional to the distance,
 * plus a fixed offset.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{

    public float interpVelocity;
    public float minDistance;
    public float followDistance;
    public GameObject target;
    public Vector3 offset;
    private Vector3 targetPos;

    void Start()
    {
        targetPos = transform.position;
    }

    void Update()
    {
        if (target)
        {
            Vector3 posNoZ = transform.position;
            // Matching the target's z keeps the distance to x and y only, so camera depth adds no
            // pull.
            posNoZ.z = target.transform.position.z;

            Vector3 targetDirection = (target.transform.position - posNoZ);

            interpVelocity = targetDirection.magnitude * 7f;

            targetPos = transform.position + (targetDirection.normalized * interpVelocity * Time.deltaTime); 

            // For example, 2 units away at 0.02 s per frame puts targetPos 0.28 units closer; the
            // camera then covers 25% of the gap to it.
            transform.position = Vector3.Lerp( transform.position, targetPos + offset, 0.25f);

        }
    }
}
