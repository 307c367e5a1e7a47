/*
 * Heals the scar with the spray while the spray's trigger stays on it. On each contact frame in
 * the SCAR_CURE phase it shows the spray cloud, calls C_Audio.f_PlayPeriod, reports scar progress
 * and passes the scar's sprite and HEAL_STEP to AlfaController.AlfaIn. When that returns true, the
 * scar is hidden behind a page effect and spraying stops. Start must run first, since it fetches
 * the gameplay manager and hides the SprayEffect child.
 */
using GameApp;
using GameCore.Managers;
using GameData;
using GameUtilits;
using UnityEngine;
using static GameData.Enumerators;

/// <summary>
/// спрей: заживляет шрам, пока на него распыляет
/// </summary>
public class SprayComponent : MonoBehaviour
{
    //доступен ли спрей в своей фазе
    public bool IsUsable { get; set; }

    //шаг заживления шрама
    private const float HEAL_STEP = 0.008f;

    private IGameplayManager _gamePlay;

    //облако спрея
    private GameObject _sprayEffect;

    void Start()
    {
        _gamePlay = Game.Instance.GetManager<IGameplayManager>();
        _sprayEffect = transform.Find("SprayEffect").gameObject;
        _sprayEffect.SetActive(false);

        PositionHolder.SetSprayToolStartPosition(gameObject.transform.localPosition);
    }

    //распыляем на шрам, пока он не исчезнет
    private void OnTriggerStay2D(Collider2D collider)
    {
        if (!IsUsable || _gamePlay.GetCurrentGameState() != GamePhases.SCAR_CURE || collider.name != "Scar")
            return;

        _sprayEffect.SetActive(true);
        C_Audio.f_PlayPeriod();
        _gamePlay.UpdatePlayerProgress(TypeOfDisease.SCAR);

        if (AlfaController.AlfaIn(collider.GetComponent<SpriteRenderer>(), HEAL_STEP))
        {
            var gamePage = Game.Instance.GetManager<IUIManager>().GetCurrentPage() as IGamepageFunctionality;
            gamePage.PlayEffect(collider.transform.position);
            collider.gameObject.SetActive(false);

            // Spraying stops here as well as on exit, so the cloud and the period sound end as
            // soon as the scar is gone.
            StopSpraying();
        }
    }

    /// <summary>
    /// This check ignores IsUsable and the phase, so leaving the scar always turns the cloud and
    /// the sound off.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.name == "Scar")
            StopSpraying();
    }

    private void StopSpraying()
    {
        _sprayEffect.SetActive(false);
        C_Audio.f_StopPeriod();
    }
}
