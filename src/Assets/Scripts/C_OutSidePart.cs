/*
 * Passes a hide request on to the linked C_OutSide.
 */
using UnityEngine;

public class C_OutSidePart : MonoBehaviour {
    [SerializeField] C_OutSide mc_outSite;
    public void f_Hide()
    {
        mc_outSite.f_Hide();
    }
}
