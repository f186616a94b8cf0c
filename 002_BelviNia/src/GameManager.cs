/*
 * Boot object: caps the frame rate at 60 and opens the Title screen.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    private void Awake()
    {
        Application.targetFrameRate = 60;
    }
    void Start()
    {
        SceneManager.instance.OpenScene(SceneManager.SceneName.Title);
    }
}
