/*
 * Shows a loading screen and loads a scene asynchronously, mirroring progress on a slider and a
 * percentage text. Activation is held back until Unity reports progress 0.9, the point where
 * loading is done except for activation. The bar is then set to full and the scene switch is
 * allowed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadManager : MonoBehaviour
{
    // 加载页面
    public GameObject LoadScreen;
    // 滑动条
    public Slider slider;
    // 进度文本
    public Text progressText;

    // 加载场景
    public void LoadNextScene(string sceneName)
    {
        StartCoroutine(LoadScene(sceneName));
    }

    // 加载函数
    IEnumerator LoadScene(string sceneName)
    {
        // 开启加载界面
        LoadScreen.SetActive(true);

        // 查询加载场景进度
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneName);
        // 禁止场景自动加载，直到进度超过0.9
        operation.allowSceneActivation = false;


        // isDone cannot become true while activation is blocked, so the loop runs at least until
        // progress reaches 0.9.
        while (!operation.isDone)
        {
            // 滑动条跟着加载的进度
            slider.value = operation.progress;

            // 进度为0.9时显示99%
            if (slider.value == 0.9)
            {
                slider.value = 0.99f;
                progressText.text = "99" + "%";
            }

            // 设置text显示当前的进度
            progressText.text = (slider.value * 100).ToString("0") + "%";

            // 判断加载进度是否达到0.9
            if (operation.progress >= 0.9f)
            {
                // 滑动条直接拉满
                slider.value = 1f;
                // 设置text显示当前的进度
                progressText.text = 100 + "%";  
                // 设置允许转换场景
                operation.allowSceneActivation = true;
            }
            // 重复执行上面的循环，直到加载完场景
            yield return null;
        }

    }
}
