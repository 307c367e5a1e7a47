/*
 * Tweezers that move food scraps to the bin. While the tweezers are usable, enabled by
 * SetUsagePossability and in the PINCET phase, staying on a Rabbish collider picks the scrap up,
 * and staying on the Bin while holding one drops it there. Only one scrap is held at a time, and
 * progress is reported only when a scrap lands in the bin. Start records the tweezers' own local
 * position, not the parent's.
 */
using GameApp;
using GameCore.Managers;
using GameData;
using UnityEngine;
using static GameData.Enumerators;

/// <summary>
/// пинцет: берет остатки еды и бросает их в мусорный лоток
/// </summary>
public class PincetComponent : MonoBehaviour
{
    //доступен ли пинцет в своей фазе
    public bool IsUsable { get; set; }

    //пинцет в руке
    private bool _isUsagePossible;

    //еда, которую держит пинцет
    private GameObject _rabbish;

    private IGameplayManager _gamePlay;
    private IGamepageFunctionality _gamepage;

    private const string RABBISH = "Rabbish";
    private const string BIN = "Bin";

    void Start()
    {
        _gamePlay = Game.Instance.GetManager<IGameplayManager>();
        _gamepage = Game.Instance.GetManager<IUIManager>().GetCurrentPage() as IGamepageFunctionality;

        PositionHolder.SetPincetPosition(gameObject.transform.localPosition);
    }

    public void SetUsagePossability(bool isPossible)
    {
        _isUsagePossible = isPossible;
    }

    private void OnTriggerStay2D(Collider2D collider)
    {
        if (!IsUsable || !_isUsagePossible || _gamePlay.GetCurrentGameState() != GamePhases.PINCET)
            return;

        // The null check keeps a second scrap from replacing the one already held.
        if (collider.name == RABBISH && _rabbish == null)
        {
            TakeRabbish(collider.gameObject);
        }
        else if (collider.name == BIN && _rabbish != null)
        {
            DropRabbish(collider.GetComponent<BinComponent>());
        }
    }

    //берем еду пинцетом
    private void TakeRabbish(GameObject rabbish)
    {
        _rabbish = rabbish;
        // The collider is switched off so the scrap being held cannot trigger a pick-up again.
        _rabbish.GetComponent<Collider2D>().enabled = false;
        // Parented to the tweezers at local zero, so the scrap moves with them.
        _rabbish.transform.SetParent(transform, false);
        _rabbish.transform.localPosition = Vector3.zero;

        C_Audio.f_PlayOneShot(9);
        _gamepage.BinControll(true);
    }

    //бросаем еду в мусорный лоток
    private void DropRabbish(BinComponent bin)
    {
        // The bin takes the scrap, and clearing _rabbish lets the next one be picked up.
        bin.PutInFreePoint(_rabbish);

        _rabbish = null;

        _gamePlay.UpdatePlayerProgress(TypeOfDisease.RABBISH);
    }
}
