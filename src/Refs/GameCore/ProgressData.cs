/*
 * Holds an icon path and an integer goal, both set in the constructor and left writable
 * afterwards.
 */
using UnityEngine;

namespace GameCore
{
    public class ProgressData
    {
        public ProgressData(string path, int goal)
        {
            IconPath = path;
            Goal = goal;
        }

        public string IconPath { get; set; }
        public int Goal { get; set; }
    }
}
