/*
 * When the object is enabled, this waits 2 seconds and plays the tween at child path 1/6/5/0, then
 * waits 1 more second and shows children 1–3 under 1/6. On disable, the sequence stops and those
 * children are hidden again, so the next enable replays it from the start.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class CharacterRewardSetAnimPlay : MonoBehaviour
{
    private void OnEnable()
    {
        StartCoroutine("CharacterRewardCoroutine");
    }

    private void OnDisable()
    {
        StopCoroutine("CharacterRewardCoroutine");
        gameObject.transform.GetChild(1).GetChild(6).GetChild(1).gameObject.SetActive(false);
        gameObject.transform.GetChild(1).GetChild(6).GetChild(2).gameObject.SetActive(false);
        gameObject.transform.GetChild(1).GetChild(6).GetChild(3).gameObject.SetActive(false);
    }

    IEnumerator CharacterRewardCoroutine()
    {
        yield return new WaitForSeconds(2);

        gameObject.transform.GetChild(1).GetChild(6).GetChild(5).GetChild(0).GetComponent<DOTweenAnimation>().DOPlay();

        yield return new WaitForSeconds(1);

        gameObject.transform.GetChild(1).GetChild(6).GetChild(1).gameObject.SetActive(true);
        gameObject.transform.GetChild(1).GetChild(6).GetChild(2).gameObject.SetActive(true);
        gameObject.transform.GetChild(1).GetChild(6).GetChild(3).gameObject.SetActive(true);
    }
}
