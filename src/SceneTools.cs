/*
 * Unloads the extra scene at build index 1. callUnloadScene starts the unload only when more than
 * one scene is loaded. Whenever any scene unloads, the handler makes the first loaded scene active
 * and sends "unload_scene_succ".
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneTools : MonoBehaviour
{

    void Awake()
    {
        SceneManager.sceneUnloaded += sceneUnloaded;
    }

    void sceneUnloaded(Scene arg0)
    {
        NGUIDebug.Log("+++++++++++++++sceneUnloaded++++++++++++++++++++++");

        SceneManager.SetActiveScene(SceneManager.GetSceneAt(0));

        Common.facade.SendNotification("unload_scene_succ");
    }

    private AsyncOperation mAsyncOperation;
    public void callUnloadScene()
    {
        if (SceneManager.sceneCount > 1)
        {
            StartCoroutine("unloadScene");
        }
    }

    IEnumerator unloadScene()
    {
        yield return new WaitForFixedUpdate();
        mAsyncOperation = SceneManager.UnloadSceneAsync(1);
        yield return mAsyncOperation;
    }
}
