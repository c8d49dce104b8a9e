/*
 * End-of-round panel. Show resets the widgets, picks a title and score line by game mode, and
 * plays a chained animation: the title types in over one second, then the score line, then the
 * stamp image shrinks from 4x to 1.6x scale. Only after that are the three buttons enabled. Again
 * and Return clear the board before leaving. Share crops the screen to the result background,
 * saves it as a PNG and hands off to the share manager.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using DG.Tweening;
using System.Collections;

public class JetUIResult : MonoBehaviour 
{
    private bool isVisible = false;

    [SerializeField] private Text textTitle;
    [SerializeField] private Text textScore;
    [SerializeField] private Image mark;
    [SerializeField] private Button btnAgain;
    [SerializeField] private Button btnReturn;
    [SerializeField] private Button btnShare;
    [SerializeField] private RectTransform bgResult;
    [SerializeField] private RectTransform screenShotTips;
    [SerializeField] private AudioSource audioSource;

    private int capx;
    private int capy;
    private int capwidth;
    private int capheight;

    private void Update()
    {
        if (!isVisible)
        {
            return;
        }
    }

    public void Show()
    {
        isVisible = true;
        textTitle.text = string.Empty;
        textScore.text = string.Empty;
        mark.rectTransform.localScale = Vector3.one * 4;
        mark.color = new Color(1, 1, 1, 0);
        // The buttons stay disabled until the last tween completes, so they can't be pressed
        // mid-animation.
        btnAgain.enabled = false;
        btnReturn.enabled = false;
        btnShare.enabled = false;
        screenShotTips.gameObject.SetActive(false);

        string _title = string.Empty;
        string _score = string.Empty;
        if (JetManager.instance.gameMode == GameMode.Racing)
        {
            _title = "狂飙型老司机";
            _score = string.Format("最高时速<b><i><size=100><color=red>{0}</color></size></i></b> km/h", JetManager.instance.score);
        }
        else
        {
            _title = "操控型老司机";
            _score = string.Format("同时操控<b><i><size=100><color=red>{0}</color></size></i></b> 辆车", JetManager.instance.score);
        }

        textTitle.DOText(_title, 1)
            .OnComplete(() => 
                { 
                    textScore.DOText(_score, 1)
                        .OnComplete(() =>
                            {
                                // The looping clip started at the end of Show is stopped here,
                                // before the one-shot plays.
                                audioSource.loop = false;
                                audioSource.Stop();
                                mark.color = new Color(1, 1, 1, 1);
                                mark.rectTransform.DOScale(Vector3.one * 1.6f, 0.25f)
                                    .OnComplete(() =>
                                        {
                                            btnAgain.enabled = true;
                                            btnReturn.enabled = true;
                                            btnShare.enabled = true;
                                            audioSource.PlayOneShot(JetManager.instance.sounds[5]);
                                        }); 
                            }); 
                });

        gameObject.SetActive(true);

        // This is set after the tween chain is built, and the clip keeps playing until the score
        // line finishes typing.
        audioSource.loop = true;
        audioSource.clip = JetManager.instance.sounds[3];
        audioSource.Play();
    }

    public void Hide()
    {
        isVisible = false;
        gameObject.SetActive(false);
    }

    public void OnClickAgain()
    {
        JetManager.instance.CleanBattleField();
        JetManager.instance.EnterFighting(JetManager.instance.gameMode);
    }

    public void OnClickReturn()
    {
        JetManager.instance.CleanBattleField();
        JetManager.instance.ChangeGameState(GameState.Start);
    }

    public void OnClickShare()
    {
        screenShotTips.gameObject.SetActive(true);

        Vector3[] corners = new Vector3[4];
        bgResult.GetWorldCorners(corners);
        // GetWorldCorners fills bottom-left, top-left, top-right, bottom-right, so indices 1 and 3
        // give opposite corners. capy uses the bottom edge because ReadPixels counts y from the
        // bottom.
        Vector2 topLeft = corners[1];
        Vector2 bottomRight = corners[3];
        capx = (int)topLeft.x;
        capy = (int)bottomRight.y;
        capwidth = (int)Mathf.Abs(bottomRight.x - topLeft.x);
        capheight = (int)Mathf.Abs(bottomRight.y - topLeft.y);
        // Started by name, so the coroutine name must match exactly.
        StartCoroutine("getScreenTexture");
    }

	IEnumerator getScreenTexture()
	{
		// ReadPixels reads the rendered frame, so this waits until rendering has finished.
		yield return new WaitForEndOfFrame();

		Texture2D t = new Texture2D(capwidth, capheight, TextureFormat.RGB24, true);
		t.ReadPixels(new Rect(capx, capy, capwidth, capheight), 0, 0, false);
		t.Apply();
		byte[] byt = t.EncodeToPNG();
		// The texture is destroyed once encoded, since only the bytes are kept.
		Destroy(t);

		File.WriteAllBytes(Application.persistentDataPath + "/Shot4Share.png", byt);
        screenShotTips.gameObject.SetActive(false);

        JetManager.instance.shareManager.Capture(); 
	}
}
