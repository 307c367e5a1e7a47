/*
 * A trigger zone that refills the syringe during the INJECTION phase. When an object named
 * "Syringe" enters, its pointer component is refilled if it reports empty.
 */
using UnityEngine;
using static GameData.Enumerators;
using GameApp;
using GameCore.Managers;

public class RefillerComponent : MonoBehaviour
{
    private SyringeComponent _syringe;

    private void Start() { }

    private void Update() { }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (Game.Instance.GetManager<IGameplayManager>().GetCurrentGameState() == GamePhases.INJECTION)
        {
            if (collider.name == "Syringe")
            {
                // The SyringeComponent on the "SyringePointer" child is looked up on the first
                // entry and reused on later entries.
                if (_syringe == null)
                {
                    _syringe = collider.transform.Find("SyringePointer").GetComponent<SyringeComponent>();
                }
                if (_syringe.isEmpty)
                {
                    _syringe.RefillSyringe();
                }
            }
        }
    }
}
