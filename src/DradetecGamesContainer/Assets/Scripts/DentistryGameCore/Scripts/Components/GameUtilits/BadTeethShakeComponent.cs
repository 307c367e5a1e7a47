/*
 * Starts and stops the shake animation on the parent's Animator while an object named
 * CollisionObject overlaps this trigger during the DENT_CLIP phase. On enter and on every stay
 * step, StopShake fires if that object's DentClipComponent has a badToothPart. Otherwise
 * StartShake fires, but only when the Animator is enabled. Leaving the trigger fires StopShake
 * whatever the phase.
 */
using UnityEngine;

public class BadTeethShakeComponent : MonoBehaviour
{
    private Animator _anim;

    private const string STOP_SHAKE = "StopShake";
    private const string START_SHAKE = "StartShake";

    private const string COLLISIOIN_OBJECT = "CollisionObject";

    private void Start()
    {
        // The Animator sits on the parent, so this object must have a parent with one before any
        // trigger event arrives.
        _anim = gameObject.transform.parent.GetComponent<Animator>();
    }

    private void Update()
    {
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (GameApp.Game.Instance.GetManager<GameCore.Managers.IGameplayManager>().GetCurrentGameState() ==
            GameData.Enumerators.GamePhases.DENT_CLIP && collider.name == COLLISIOIN_OBJECT)
        {
            GameObject badToothPart = collider.gameObject.GetComponent<DentClipComponent>().badToothPart;

            if (badToothPart != null) { _anim.SetTrigger(STOP_SHAKE); }
            else { if(_anim.enabled) {  _anim.SetTrigger(START_SHAKE); }  }
        }
    }

    void OnTriggerStay2D(Collider2D collider)
    {
        if (GameApp.Game.Instance.GetManager<GameCore.Managers.IGameplayManager>().GetCurrentGameState() ==
            GameData.Enumerators.GamePhases.DENT_CLIP && collider.name == COLLISIOIN_OBJECT)
        {
            GameObject badToothPart = collider.gameObject.GetComponent<DentClipComponent>().badToothPart;

            if (badToothPart != null) { _anim.SetTrigger(STOP_SHAKE); }
            else { if(_anim.enabled) {  _anim.SetTrigger(START_SHAKE); }  }
        }
    }

    void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.name == COLLISIOIN_OBJECT)
        {
            if (_anim.enabled) { _anim.SetTrigger(STOP_SHAKE); }
        }
    }
}
