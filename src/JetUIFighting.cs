/*
 * Drives the in-game HUD while it is visible. Each frame it reads JetManager for the countdown,
 * the slider value and a score target that depends on the game mode. Show resets the score and
 * starts two endless yoyo tweens on the score text, and Hide stops them. SetSliderPos anchors the
 * slider to the board's top-left cell in screen space.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class JetUIFighting : MonoBehaviour
{
    private bool isVisible = false;

    [SerializeField] private Canvas canvas;
    [SerializeField] private Slider slider;
    [SerializeField] private Text textInfo;
    [SerializeField] private Text textBalance;
    [SerializeField] private RectTransform symboleSpeed; 
    [SerializeField] private RectTransform symboleCars; 

    private double countTime;
    private int score = 0;
    private Color textBalanceColor = new Color(241f/255f, 157f/255f, 67f/255f);
    private Tweener tweenerColor = null;
    private Tweener tweenerScaler = null;

    private void Update()
    {
        if (!isVisible)
        {
            return;
        }

        // Time left in the current interval, rounded to one decimal. For example, duration 5 and
        // interval 3.26 gives 1.7.
        countTime = Math.Round((JetManager.instance.duration - JetManager.instance.currentInterval), 1);
        if (JetManager.instance.gameMode == GameMode.Racing)
        {
            textInfo.text = string.Format("<b><i><size=72><color=red>{0:F1}</color></size></i></b> 秒后加速", countTime);
            // The score climbs by one per frame toward a target taken from the first jet's speed:
            // speed 0.2 gives round(10 / 0.2 * 3.6) = 180. It never counts down if the target
            // drops.
            if (score < Mathf.RoundToInt(10f / JetManager.instance.allJets[0].speed * 3.6f))
            {
                score++;
            }
            textBalance.text = string.Format("<b><i><size=180>{0}</size></i></b>", score);

        }
        else
        {
            textInfo.text = string.Format("下一辆车将在<b><i><size=72><color=red>{0:F1}</color></size></i></b> 秒后出现", countTime);
            // In challenge mode the target is the current jet count, reached one step per frame.
            if (score < JetManager.instance.allJets.Count)
            {
                score++;
            }
            textBalance.text = string.Format("<b><i><size=180>{0}</size></i></b>", score);
        }

        slider.value = JetManager.instance.GetIntervalValue();
    }

    public void Show()
    {
        isVisible = true;
        score = 0;
        gameObject.SetActive(true);
        symboleSpeed.gameObject.SetActive(JetManager.instance.gameMode == GameMode.Racing);
        symboleCars.gameObject.SetActive(JetManager.instance.gameMode == GameMode.Challenge);
        textBalance.color = textBalanceColor;
        textBalance.transform.localScale = Vector3.one;
        tweenerColor = textBalance.DOColor(Color.red, 1.5f).SetLoops(-1, LoopType.Yoyo);
        tweenerScaler = textBalance.rectTransform.DOScale(1.3f, 1.5f).SetLoops(-1, LoopType.Yoyo);
        tweenerColor.Play();
        tweenerScaler.Play();
    }

    public void Hide()
    {
        isVisible = false;
        gameObject.SetActive(false);
        // Kill(false) stops the loops without snapping them to their end values. Show must have
        // run first so that both tweeners exist.
        tweenerColor.Kill(false);
        tweenerScaler.Kill(false);
        tweenerColor = null;
        tweenerScaler = null;
    }

    public void SetSliderPos()
    {
        Vector3 pos = JetManager.instance.GetCellPosition(JetManager.instance.maxRow, 0);
        pos = JetManager.instance.root.transform.TransformPoint(pos);
        // Shifts the point left by half a cell and up by two thirds of one. For example, cellSize
        // 1.5 moves x by -0.75 and y by +1.
        pos.x -= JetGrid.cellSize / 2f;
        pos.y += JetGrid.cellSize/1.5f;

        Vector3 realPos = RectTransformUtility.WorldToScreenPoint(Camera.main, pos);
        slider.transform.position = realPos;
    }
}
