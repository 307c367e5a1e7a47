using GameApp;
using GameData;
using GameCore.Managers;
using UnityEngine;

public class TeethComponent : MonoBehaviour
{
    //доступен или нет зубик для работы и применения
    public bool IsUsable { get; set; }

    //позиция, на которой стоит зубик
    public Vector3 startPosition;

    // контроллер игрового процесса
    private GameCore.Managers.IGameplayManager _gamePlay;

    //тип зубика, который запихивается в ячейку
    public Enumerators.TypeOfTooth typeOfTooth;

    //таймаут срабатывания
    private float _currentTime = 0f;

    //флаг о том, что зубик в области действия
    private bool _canBeUsed = false;

    /// <summary>
    /// Set when the tooth enters "NewTeeth" during SETTING_TOOTH. It starts the dwell timer in
    /// Update.
    /// </summary>
    private bool _isTargeted = false;

    //время, после которого зубик считается в области
    private float _targetTime = 0.5f;

    void Start()
    {
        _gamePlay = Game.Instance.GetManager<IGameplayManager>();
        // The parent's position is stored, because the parent is the object that gets deactivated
        // on placement.
        startPosition = this.gameObject.transform.parent.localPosition;
    }


    void Update()
    {
        //проверяем в течение _targetTime секунд не вышел ли зубик за границы которые заблокируютфункционал зубика
        if (_isTargeted)
        {
            _currentTime += Time.deltaTime;

            if (_currentTime >= _targetTime)
                _canBeUsed = true;
        }
    }

    //вышел из области действия зубик, то обнуляем параметры
    private void OnTriggerExit2D(Collider2D collider)
    {
        //если этот предмет заблоирован, то функционал не работает
        if (!IsUsable)
            return;

        // The reset ignores the game phase.
        if (collider.name == "NewTeeth")
        {
            _canBeUsed = false;
            _isTargeted = false;
            _currentTime = 0f;
        }
    }

    //пребывание в области действия зубика. У зубика срабатывает функционал на внедрение в ячейку 
    private void OnTriggerStay2D(Collider2D collider)
    {

        //если этот предмет заблоирован, то функционал не работает
        if (!IsUsable)
            return;

        if (collider.name == "NewTeeth")
        {
            // The slot must carry ToothTypeComponent. Only a tooth of the same type can be placed.
            if (_canBeUsed && typeOfTooth == collider.GetComponent<ToothTypeComponent>().typeOfTooth)
            {
                for (int i = 0; i < collider.transform.childCount; i++)
                {
                    // The "Dots" placeholder is hidden and every other child is shown.
                    if (collider.transform.GetChild(i).name == "Dots")
                    {
                        collider.transform.GetChild(i).gameObject.SetActive(false);
                    } else
                    {
                        collider.transform.GetChild(i).gameObject.SetActive(true);


                        // The slot's collider is turned off so it accepts no second tooth.
                        collider.GetComponent<BoxCollider2D>().enabled = false;
                    }
                }

                var gamePage = Game.Instance.GetManager<IUIManager>().GetCurrentPage() as IGamepageFunctionality;
                gamePage.PlayEffect(gameObject.transform.parent.position);

                _gamePlay.UpdatePlayerProgress(Enumerators.TypeOfDisease.IMPLANT_SETTING);
                // The whole tooth object is consumed once placed.
                gameObject.transform.parent.gameObject.SetActive(false);
                _canBeUsed = false;
                _isTargeted = false;
                _currentTime = 0f;
            }
        }
    }

    //зубик вошел в область действия
    private void OnTriggerEnter2D(Collider2D collider)
    {

        //если этот предмет заблоирован, то функционал не работает
        if (!IsUsable)
            return;

        if (Game.Instance.GetManager<IGameplayManager>().GetCurrentGameState() == Enumerators.GamePhases.SETTING_TOOTH && collider.name == "NewTeeth")
        {
            _isTargeted = true;
        }
    }
}
