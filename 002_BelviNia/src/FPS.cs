/*
 * Shows the frame rate in the Text on its own GameObject by counting the frames whose unscaled
 * timestamps fall within the last second.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;
using UnityEngine;
public class FPS : MonoBehaviour
{
    private Text fpsShow;

    private Queue<float> updatePoints = new Queue<float>();
    private void Awake()
    {
        fpsShow = GetComponent<Text>();
    }
    private void Update()
    {
        while (updatePoints.Count > 0)
        {
            // Timestamps are queued in time order, so stopping at the first one within the last
            // second is enough.
            if (Time.unscaledTime - updatePoints.Peek() > 1)
            {
                updatePoints.Dequeue();
            }
            else
            {
                break;
            }
        }
        updatePoints.Enqueue(Time.unscaledTime);
        // At a steady 60 fps about 61 stamps span just over one second, and the minus one leaves
        // 60.
        fpsShow.text = (updatePoints.Count-1) + " fps";
    }
}
