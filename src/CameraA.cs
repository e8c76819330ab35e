/*
 * Follows a target smoothly, sitting at an offset given in the target's local axes, and can turn
 * to face it. It runs in LateUpdate, so it sees the target's position after all Update calls for
 * the frame.
 */
using UnityEngine;

public class CameraA : MonoBehaviour
{
    [Header("追従するターゲット（プレイヤー）")]
    public Transform target;

    [Header("カメラ位置オフセット（ターゲットからの位置）")]
    public Vector3 offset = new Vector3(0f, 3f, -5f);

    [Header("追従スピード")]
    [Range(0f, 20f)]
    public float followSpeed = 10f;

    [Header("回転スムーズさ（マウスで回す場合用）")]
    [Range(0f, 10f)]
    public float rotationSmoothness = 5f;

    [Header("ターゲットを常に注視するか")]
    public bool lookAtTarget = true;

    /// <summary>
    /// SmoothDamp carries this velocity from frame to frame. The smooth time is 1/followSpeed, so
    /// the default 10 gives 0.1 seconds.
    /// </summary>
    private Vector3 currentVelocity;

    private void LateUpdate()
    {
        if (!target) return;

        // 目標位置（ターゲット位置 + オフセット方向）
        Vector3 targetPos = target.position + target.TransformDirection(offset);

        // 位置を滑らかに追従
        transform.position = Vector3.SmoothDamp(transform.position, targetPos, ref currentVelocity, 1f / followSpeed);

        // ターゲットの方向を向く
        if (lookAtTarget)
        {
            Quaternion targetRotation = Quaternion.LookRotation(target.position - transform.position);
            // Each frame closes a fraction of the angle still left to turn. At the default 5 and
            // 60 fps that is about 8% per frame.
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * rotationSmoothness);
        }
    }
}
