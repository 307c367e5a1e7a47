using GameApp;
using GameCore.Managers;
using GameData;
using UnityEngine;
using static GameData.Enumerators;

/// <summary>
/// щипцы: вытягивают шатающийся больной зуб и бросают его в мусорный лоток
/// </summary>
public class DentClipComponent : MonoBehaviour
{
    //доступны ли щипцы в своей фазе
    public bool IsUsable { get; set; }

    //зуб, который держат щипцы
    public GameObject badToothPart;

    //вернутся ли щипцы на место, когда их отпустят (не с зубом)
    public bool canReturn = true;

    private const string BIN = "Bin";

    //точка на щипцах, где держится зуб
    private Transform _holderPoint;

    private IGameplayManager _gamePlay;
    private IGamepageFunctionality _gamepage;

    void Start()
    {
        _gamePlay = Game.Instance.GetManager<IGameplayManager>();
        _gamepage = Game.Instance.GetManager<IUIManager>().GetCurrentPage() as IGamepageFunctionality;
        _holderPoint = transform.parent.Find("HolderPoint");

        PositionHolder.SetDentClipToolStartPosition(gameObject.transform.parent.localPosition);
    }

    private void OnTriggerStay2D(Collider2D collider)
    {
        if (!IsUsable || _gamePlay.GetCurrentGameState() != GamePhases.DENT_CLIP)
            return;

        if (badToothPart == null && collider.GetComponent<BadTeethShakeComponent>() != null)
        {
            PullTooth(collider);
        }
        else if (badToothPart != null && collider.name == BIN)
        {
            DropTooth(collider.GetComponent<BinComponent>());
        }
    }

    //вытягиваем шатающийся зуб
    private void PullTooth(Collider2D shake)
    {
        shake.enabled = false;
        badToothPart = shake.transform.parent.gameObject;
        badToothPart.transform.SetParent(_holderPoint, false);
        badToothPart.transform.localPosition = Vector3.zero;
        canReturn = false;

        C_Audio.f_PlayOneShot(25);
        _gamepage.BinControll(true);
        _gamePlay.UpdatePlayerProgress(TypeOfDisease.TEETH_PULLING);
    }

    //бросаем зуб в мусорный лоток
    private void DropTooth(BinComponent bin)
    {
        bin.PutInFreePoint(badToothPart);

        badToothPart = null;
        canReturn = true;

        _gamePlay.UpdatePlayerProgress(TypeOfDisease.TEETH_PULLING);
    }
}
