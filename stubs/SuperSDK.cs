// Stand-in for the APPTUTTi SuperSDK ad service: it prints what would be shown, and answers as the
// service does, on a later frame. No ad is shown and nothing is paid for.
using System;
using UnityEngine;

namespace APPTUTTi
{
    public class SuperSDK
    {
        public static readonly SuperSDK Instance = new SuperSDK();

        /// <summary>
        /// Whether a video counts as watched in full; only a test's own call sets it.
        /// </summary>
        public bool fullView;

        /// <summary>
        /// Reports success with the ad mode from the environment variable AD_MODE, 3 when unset.
        /// </summary>
        public void Init(Action<int, bool> onSuccess, Action<string> onFail)
        {
            int mode;
            if (!int.TryParse(Environment.GetEnvironmentVariable("AD_MODE"), out mode))
                mode = 3;
            Engine.Later(() => onSuccess(mode, true), 0);
        }

        public void ShowInterstitial()
        {
            Console.WriteLine("[SuperSDK] interstitial");
        }

        public void ShowBanner()
        {
            Console.WriteLine("[SuperSDK] banner");
        }

        public void MoreGames()
        {
            Console.WriteLine("[SuperSDK] more games");
        }

        public void PrivacyPolicy()
        {
            Console.WriteLine("[SuperSDK] privacy policy");
        }

        /// <summary>
        /// Answers when the video closes, half a second later: onFail, as for a video not watched in
        /// full, unless fullView is set.
        /// </summary>
        public void ShowVideo(Action onComplete, Action onFail)
        {
            Console.WriteLine("[SuperSDK] video");
            Engine.Later(fullView ? onComplete : onFail, 0.5f);
        }

        public void Exit()
        {
            Console.WriteLine("[SuperSDK] exit");
            Engine.quit = true;
        }
    }
}
