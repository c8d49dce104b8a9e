/*
 * Start-screen panel with the two mode buttons and an instruction text. Show clears the text and
 * fetches a notice. Offline it reads the cached copy from PlayerPrefs; online it downloads a fresh
 * one and caches it. In both paths a built-in default seeds the cache when nothing is stored yet.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;
using UnityEngine.Networking;

public class JetUIReady : MonoBehaviour 
{
    private bool isVisible = false;

    [SerializeField] private Button btnModeRacing;
    [SerializeField] private Button btnModeChallenge;
    [SerializeField] private Text textInstruction;

    private const string defaultNotification = "两步成为老司机：\n1、每点击一次格子中的障碍物，它将沿顺时针方向旋转90度，将其旋转至合适的位置让汽车通过；\n2、按住汽车，它将会暂停行驶，松开后，恢复行驶（仅在操控模式下可用）；";

    private void Awake()
    {
    }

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
        textInstruction.text = string.Empty;
        gameObject.SetActive(true);
        RequestNotification();
    }

    public void Hide()
    {
        isVisible = false;
        gameObject.SetActive(false);
    }

    public void EnterModeRacing()
    {
        JetManager.instance.EnterFighting(GameMode.Racing);
    }

    public void EnterModeChallenge()
    {
        JetManager.instance.EnterFighting(GameMode.Challenge);
    }

    public void ShowInstruction()
    {
        textInstruction.text = defaultNotification;
    }

    private void RequestNotification()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            if (!PlayerPrefs.HasKey("notice"))
            {
                PlayerPrefs.SetString("notice", defaultNotification);
            }

            textInstruction.text = PlayerPrefs.GetString("notice", defaultNotification);
        }
        else
        {
            // The coroutine is started by name, so renaming RequestNotificationAction breaks this
            // call without a compile error.
            StartCoroutine("RequestNotificationAction");
        }
    }

    private IEnumerator RequestNotificationAction()
    {
        string _url = JetManager.url + "veterandriver/notification.php";
        UnityWebRequest _request = UnityWebRequest.Get(_url);
        // The timeout is in seconds. Once it passes, the request reports an error and the cached
        // notice is shown.
        _request.timeout = 10;
        yield return _request.Send();

        if (_request.isError || _request.responseCode != 200)
        {
            if (!PlayerPrefs.HasKey("notice"))
            {
                PlayerPrefs.SetString("notice", defaultNotification);
            }
        }
        else
        {
            // A successful body replaces the cache, so later offline visits show this text.
            PlayerPrefs.SetString("notice", _request.downloadHandler.text);
        }

        textInstruction.text = PlayerPrefs.GetString("notice", defaultNotification);
        // The request is disposed only after its body has been read.
        _request.Dispose();
    }
}
