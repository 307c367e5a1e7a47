/*
 * Describes a placement point made of a transform, a layer number and a busy flag; the full
 * constructor starts the flag as false.
 */
using UnityEngine;

namespace GameCore.Model
{
    public class HolderPoint
    {
        public HolderPoint() { }

        public HolderPoint(Transform position, int layer)
        {
            Position = position;
            IsBusy = false;
            LayerNumber = layer;
        }

        public int LayerNumber { get; set; }
        public Transform Position { get; set; }
        public bool IsBusy { get; set; }
    }
}
