/*
 * Handles the probe tool on a tooth. During the ZOND phase, each contact with a "CariesPart1"
 * collider lowers that sprite's alpha and reports one CARIES_PART_1 hit to the gameplay manager. A
 * sibling "ZondEffect" object is shown on contact and hidden either when the collider leaves or
 * one second after the last hit. Once the alpha reaches zero, the caries object is hidden and a
 * page effect plays at its position.
 */
using UnityEngine;
using GameCore.Managers;
using static GameData.Enumerators;

public class ZondComponent : MonoBehaviour
{
    public bool IsUsable { get; set; }

    private float _stopAnimationTimer;
    /// <summary>
    /// Starting value only; DiseaseReaction overwrites it on every hit based on the current alpha.
    /// </summary>
    private float _healRate = 0.34f;
    private float _timerValue = 1f;
    private IGameplayManager _gamePlay;
    private GameObject _zondEffect;

    void Start()
    {
        _gamePlay = GameApp.Game.Instance.GetManager<IGameplayManager>();
        // The countdown starts at one second, so Update hides the effect once it expires even
        // without a hit.
        _stopAnimationTimer = _timerValue;
        _zondEffect = gameObject.transform.parent.Find("ZondEffect").gameObject;
        _zondEffect.SetActive(false);

        // Stores the probe holder's starting local position in a shared static holder.
        GameData.PositionHolder.SetZondPosition(gameObject.transform.parent.localPosition);
    }

    private void Update()
    {
        if(_stopAnimationTimer > 0)
        {
            _stopAnimationTimer -= Time.deltaTime;
        }

        // The activeInHierarchy check avoids calling SetActive(false) every frame after the effect
        // is already hidden.
        if (_stopAnimationTimer <= 0 && _zondEffect.activeInHierarchy)
        {
            _zondEffect.SetActive(false);
        }
    }
    //
    // OnTriggerEnter2D
    //
    // Called when other collider is touches tooth
    //
    // Parameters: Collider2D collider - comes from "Caries part 1"
    private void OnTriggerEnter2D(Collider2D collider)
    {
        // While IsUsable is false, both enter and exit are ignored, so no progress is counted.
        if (!IsUsable) return;

        if (GameApp.Game.Instance.GetManager<IGameplayManager>().GetCurrentGameState() == GamePhases.ZOND)
        {
            if (collider.name == "CariesPart1")
            {
                DiseaseReaction(collider.gameObject);

                _zondEffect.gameObject.SetActive(true);
                // Each hit restarts the one-second countdown, keeping the effect visible for one
                // second after the latest contact.
                _stopAnimationTimer = _timerValue;

                C_Audio.f_PlayOneShot(20);
            }
        }
    }

    //
    // OnTriggerExit2D
    //
    // Called when other collider leaves tooth
    //
    // Parameters: Collider2D collider - comes from "Caries part 1"
    private void OnTriggerExit2D(Collider2D collider)
    {
        if (!IsUsable) return;

        if (collider.name == "CariesPart1")
        {
            _zondEffect.gameObject.SetActive(false);
        }
    }

    //
    // DisaseReaction
    //
    // Set status of target disease after touch
    //
    // Parameters: GameObject - target gameobject
    private void DiseaseReaction(GameObject disease)
    {
        Color color = disease.GetComponent<SpriteRenderer>().color;

        // Lighter caries take bigger steps. From alpha 1.0: 1.0−0.15 gives 0.85, then 0.85−0.25
        // gives 0.60, then 0.60−0.6 gives about 0, so a fully opaque spot clears in three touches.
        if (color.a > 0.85f)
        {
            _healRate = 0.15f;
        }
        else if (color.a <= 0.85f && color.a > 0.6f)
        {
            _healRate = 0.25f;
        }
        else if (color.a <= 0.6f)
        {
            _healRate = 0.6f;
        }

        color.a = color.a - _healRate;
        disease.GetComponent<SpriteRenderer>().color = color;

        // Progress is reported on every touch, not just when the spot clears.
        _gamePlay.UpdatePlayerProgress(TypeOfDisease.CARIES_PART_1);

        if (color.a <= 0)
        {
            IGamepageFunctionality gamePage = GameApp.Game.Instance.GetManager<IUIManager>().GetCurrentPage() as IGamepageFunctionality;
            gamePage.PlayEffect(disease.transform.position);

            // If the object is already inactive, the effect still plays but the hide steps are
            // skipped.
            if (!disease.activeInHierarchy) return;

            disease.SetActive(false);
            disease.GetComponent<C_OutSidePart>().f_Hide();
        }
    }
}
