using GameCore.Managers;
using GameUtilits;
using UnityEngine;

/// <summary>
/// Marker data for a tooth slot. TeethComponent compares typeOfTooth with the dragged tooth.
/// </summary>
public class ToothTypeComponent : MonoBehaviour
{
    //тип зубика, которым является объект
    public GameData.Enumerators.TypeOfTooth typeOfTooth;

    //является ли зубик верхним или нижним
    public bool isTop = true;

    //какой по счету находится на площадке для анимации
    public int numberOfTooth = 1;

    void Start()
    {   
    }


    void Update()
    {
    }
}
