/*
 * Keeps one slot per child transform, built in Start, and places items into the first slot not
 * marked busy. ClearBinHolderPositionData frees every slot without moving items that are already
 * parented.
 */
using System.Collections.Generic;
using System.Linq;
using GameCore.Model;
using GameData;
using UnityEngine;

public class BinComponent : MonoBehaviour
{
    private List<HolderPoint> _holderPoints;

    // Use this for initialization
    void Start () {
	    _holderPoints = new List<HolderPoint>();

        for (int i = 0; i < transform.childCount; i++)
	    {
            _holderPoints.Add(new HolderPoint(transform.GetChild(i), i));
        }
	}

    public HolderPoint GetFreePoint()
    {
        // Returns null once every slot is busy, so PutInFreePoint needs a free slot to exist.
        return _holderPoints.FirstOrDefault(x => !x.IsBusy);
    }

    //кладем предмет в свободную ячейку лотка
    public void PutInFreePoint(GameObject item)
    {
        var point = GetFreePoint();
        point.IsBusy = true;
        // Parenting with worldPositionStays false and then zeroing the local position puts the
        // item exactly on the slot.
        item.transform.SetParent(point.Position, false);
        item.transform.localPosition = Vector3.zero;
    }

    public void ClearBinHolderPositionData()
    {
        // The list is null before Start has run, and then there is nothing to clear.
        if (_holderPoints == null)
        {
            return;
        }
        foreach (var point in _holderPoints)
        {
            point.IsBusy = false;
        }
    }

    // Update is called once per frame
    void Update () {
		
	}
}
