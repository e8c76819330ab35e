// Replacement for the third-person lock-on camera asset: follows the player from behind and locks on to the nearest enemy.
using UnityEngine;

namespace ThirdPersonCameraWithLockOn
{
    public class ThirdPersonCamera : MonoBehaviour
    {
        public enum CamStates
        {
            Behind,
            LockOn
        }

        public Transform follow;           // the player; found by tag "Player" while not set
        public float distanceAway = 4f;
        public float distanceUp = 2f;

        // Right stick press toggles the lock-on.
        const string lockOnKey = "Joystick1Button9";

        CamStates camState = CamStates.Behind;
        GameObject lockTarget;

        public CamStates Camstate
        {
            get { return camState; }
        }

        public CamStates CamS()
        {
            return camState;
        }

        // The locked enemy, or null when not locked on.
        public GameObject LockTarget()
        {
            return lockTarget;
        }

        void Update()
        {
            if (Input.GetKeyDown(lockOnKey))
            {
                if (camState == CamStates.LockOn)
                {
                    Release();
                }
                else
                {
                    lockTarget = NearestEnemy();
                    if (lockTarget != null)
                    {
                        camState = CamStates.LockOn;
                    }
                }
            }
            // A target that died or went away ends the lock-on.
            if (camState == CamStates.LockOn && (lockTarget == null || !lockTarget.activeInHierarchy))
            {
                Release();
            }
        }

        void LateUpdate()
        {
            if (follow == null)
            {
                GameObject player = GameObject.FindWithTag("Player");
                if (player == null)
                {
                    return;
                }
                follow = player.transform;
            }

            // Behind: back along the player's facing, looking at the player.
            // LockOn: behind the player on the line from the target, looking at the target.
            Vector3 back = -follow.forward;
            Vector3 look = follow.position;
            if (camState == CamStates.LockOn)
            {
                look = lockTarget.transform.position;
                Vector3 away = follow.position - look;
                away.y = 0f;
                if (away.sqrMagnitude > 0.0001f)
                {
                    back = away.normalized;
                }
            }
            transform.position = follow.position + back * distanceAway + Vector3.up * distanceUp;
            Vector3 view = look - transform.position;
            if (view.sqrMagnitude > 0.0001f)
            {
                transform.rotation = Quaternion.LookRotation(view);
            }
        }

        GameObject NearestEnemy()
        {
            Vector3 from = follow != null ? follow.position : transform.position;
            GameObject nearest = null;
            float best = float.MaxValue;
            foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
            {
                float distance = Vector3.Distance(from, enemy.transform.position);
                if (distance < best)
                {
                    best = distance;
                    nearest = enemy;
                }
            }
            return nearest;
        }

        void Release()
        {
            camState = CamStates.Behind;
            lockTarget = null;
        }
    }
}
