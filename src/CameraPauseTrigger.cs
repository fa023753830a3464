/*
 * When a Player-tagged collider enters the trigger, this turns off the player's CameraFollow and
 * moves the Main Camera toward LockCameraPos. The move happens in SplitAmount equal jumps spread
 * evenly over MovingTime. It stops early if something else turns CameraFollow back on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraPauseTrigger : MonoBehaviour
{

    public Vector3 LockCameraPos;
    public float MovingTime;
    public float SplitAmount;

    GameObject Player;


    void OnTriggerEnter(Collider other)
    {

        if (other.CompareTag("Player"))
        {
            other.GetComponent<PlayerMove>().mainCam.GetComponent<CameraFollow>().enabled = false;
            Player = other.gameObject;
            StartCoroutine("moveCameraPosi");
        }
    }


    IEnumerator moveCameraPosi()
    {
        float t = 0.0f;

        // For example, MovingTime 2 and SplitAmount 4 give a jump every 0.5 seconds, each covering
        // a quarter of the distance.
        float TmpSplitedMovingTime = MovingTime / SplitAmount;
        float SpendedTime = 0.0f;
        GameObject TmpCamera = GameObject.Find("Main Camera");

        // A zero component means the camera keeps its current coordinate on that axis, so the gap
        // there is 0. The value is written into the field itself, so a later entry reuses the
        // coordinate captured the first time.
        if (LockCameraPos.x == 0 || LockCameraPos.y == 0 || LockCameraPos.z == 0)
        {
            if (LockCameraPos.x == 0)
            {
                LockCameraPos.x = TmpCamera.transform.position.x;
            }
            if (LockCameraPos.y == 0)
            {
                LockCameraPos.y = TmpCamera.transform.position.y;
            }
            if (LockCameraPos.z == 0)
            {
                LockCameraPos.z = TmpCamera.transform.position.z;
            }
        }


        float PosXGap = LockCameraPos.x - TmpCamera.transform.position.x;
        float PosYGap = LockCameraPos.y - TmpCamera.transform.position.y;
        float PosZGap = LockCameraPos.z - TmpCamera.transform.position.z;

        float SplitedPosXGap = PosXGap / SplitAmount;
        float SplitedPosYGap = PosYGap / SplitAmount;
        float SplitedPosZGap = PosZGap / SplitAmount; 


        // The loop ends once the jumps' total time reaches MovingTime, which is after about
        // SplitAmount jumps.
        while (MovingTime > SpendedTime)
        {


            // 플레이어가 땅바닥에 닿으면 잠금 매서드(잠그는 거, 그냥 움직일 수 있게하는 그~거) 실행할 수 있게된다.
            if (Player.GetComponent<PlayerMove>().mainCam.GetComponent<CameraFollow>().enabled == true)
            {
                // Handing the camera back to CameraFollow cancels the remaining jumps.
                break;
            }

            t += Time.deltaTime;

            if(t >= TmpSplitedMovingTime)
            {
                SpendedTime += TmpSplitedMovingTime;
                // Only one step's time is subtracted, so any extra time carries over. A long frame
                // still makes only one jump, and the missed jump happens on a following frame.
                t -= TmpSplitedMovingTime;



                
                TmpCamera.transform.position = new Vector3(TmpCamera.transform.position.x + SplitedPosXGap, TmpCamera.transform.position.y + SplitedPosYGap, TmpCamera.transform.position.z + SplitedPosZGap);
               
            }


            yield return null;
        }


        yield break;
    }
}
