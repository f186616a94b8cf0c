/*
 * Singleton that logs, then asks the Unity application to quit.
 */
using UnityEngine;

namespace BelviNia.EvviTec.Tools
{
    public class TJTools : BelviNia.Tools.TJLogger
    {
        public static readonly TJTools Instance = new TJTools();

        public void QuitGame()
        {
            TJLog("退出游戏");
            Application.Quit();
        }
    }
}
