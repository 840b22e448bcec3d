/*
 * Once started, waits 0.6 seconds in a coroutine, then calls gmShowAd on the shared AutoFade
 * instance to request an ad.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class newPageAd : MonoBehaviour {
	
    private bool isAnimating;
    
	void Start()
    {
        if(!isAnimating)
        {
            StartCoroutine(requestNewAd());
        }
    }
	
    private IEnumerator requestNewAd()
    {
        isAnimating = true;
        yield return new WaitForSeconds(0.6f);
        AutoFade.inst.gmShowAd();       
    }
}
