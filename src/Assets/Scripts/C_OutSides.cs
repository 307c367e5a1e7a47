/*
 * Keeps a static handle to itself and an inspector list of C_OutSide pulses; it hides them all on
 * Start and shows chosen ones by index.
 */
using System.Collections.Generic;
using UnityEngine;

public class C_OutSides : MonoBehaviour {
    public static C_OutSides mc_this;

    [SerializeField] C_OutSide[] mmc_outSides;

	
	void Start () {
        f_Init();
    }

    public void f_Init()
    {
        mc_this = this;
        f_HideAll();
    }

    /// <summary>
    /// Empty slots in the array are skipped.
    /// </summary>
    public void f_HideAll()
    {
        for (int i = 0; i < mmc_outSides.Length; i++)
            if (mmc_outSides[i] != null)
                mmc_outSides[i].f_Hide();
    }

    /// <summary>
    /// Each index must be within mmc_outSides, and empty slots are skipped; pulses already running
    /// are left on, since nothing is hidden first.
    /// </summary>
    public void f_Show(List<int> _listIndexShow)
    {
        for (int i = 0; i < _listIndexShow.Count; i++)
            if (mmc_outSides[_listIndexShow[i]] != null)
                mmc_outSides[_listIndexShow[i]].f_Show();
    }
}
