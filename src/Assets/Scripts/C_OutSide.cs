/*
 * Makes a sprite pulse green by changing its alpha every frame while its GameObject is active;
 * f_Show starts the pulse, and f_Hide makes the sprite transparent and stops it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class C_OutSide : MonoBehaviour {
    [SerializeField] SpriteRenderer mh_spRen;
	public void f_Hide()
    {
        mh_spRen.color = new Color(0, 1, 0, 0);
        // Stops every Show coroutine this behaviour started by name.
        StopCoroutine("Show");
    }

    public void f_Show()
    {
        // Coroutines cannot be started on an inactive object.
        if (gameObject.activeSelf)
        {
            
            StartCoroutine("Show");
        }
    }

    IEnumerator Show()
    {
        while (gameObject.activeSelf)
        {
            // The alpha is the absolute sine of 89 degrees per second, so it goes from 0 to 1 and
            // back about every 2.02 s.
            mh_spRen.color = new Color(0,1,0, Mathf.Abs(Mathf.Sin((Time.time * Mathf.Deg2Rad)*89)));
            yield return null;
        }
    }
}
