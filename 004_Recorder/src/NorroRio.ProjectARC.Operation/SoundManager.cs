/*
 * Keeps one looping Windows Media Player instance per string key in a single shared object, so
 * sounds can be loaded once and then started, stopped or released either by key or all together.
 * Add creates and configures a player and replaces any player already under that key. Play, Stop
 * and Close then look players up in the same dictionary. A key has to be added before it can be
 * played; unknown keys are silently ignored.
 */
using System;
using System.Collections.Generic;
using WMPLib;
using System.Runtime.InteropServices;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// SoundManagerクラス
    /// </summary>
    public class SoundManager
    {
        /// <summary>
        /// Singletonインスタンスを取得します
        /// </summary>
        public static SoundManager Instance
        { get { return _instance; } }
        /// <summary>
        /// Created eagerly by the static initializer, so every caller of Instance shares this one
        /// object and its dictionary.
        /// </summary>
        private static SoundManager _instance = new SoundManager();



        /// <summary>
        /// メィア再生クラスインスタンス集合
        /// </summary>
        private Dictionary<string, WindowsMediaPlayer> _mediaPlayers = new Dictionary<string, WindowsMediaPlayer>();              
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        private SoundManager()
        {

        }

        /// <summary>
        /// メィア再生クラスインスタンスを追加
        /// </summary>
        /// <param name="key"></param>
        /// <param name="mediaFile"></param>
        public void Add(string key, string mediaFile)
        {
            WindowsMediaPlayer mediaPlayer = new WindowsMediaPlayer();
            mediaPlayer.URL = mediaFile;
            mediaPlayer.settings.enableErrorDialogs = false;
            // Loop mode makes playback repeat until Stop or Close is called.
            mediaPlayer.settings.setMode("loop", true);
            // Assigning URL can begin playback by default in Windows Media Player, so the player
            // is stopped to leave the sound idle until Play.
            mediaPlayer.controls.stop();
            // Removing the old entry first keeps Dictionary.Add from throwing on a duplicate key,
            // and it also stops and closes the player being replaced.
            Close(key);
            _mediaPlayers.Add(key, mediaPlayer);
        }


        /// <summary>
        /// 全ての音声再生
        /// </summary>
        public void Play()
        {
            foreach (WindowsMediaPlayer mediaPlayer in _mediaPlayers.Values)
            {
                if (mediaPlayer != null)
                {
                    mediaPlayer.controls.play();
                }
            }
        }

        /// <summary>
        /// 指定の音声再生
        /// </summary>
        public void Play(string key)
        {
            WindowsMediaPlayer mediaPlayer;
            var getTrendOkay = _mediaPlayers.TryGetValue(key, out mediaPlayer);
            if (getTrendOkay)
            {
                if (mediaPlayer != null)
                {
                    mediaPlayer.controls.play();
                }
            }
        }

        /// <summary>
        /// 全ての音声停止する。
        /// </summary>
        public void Stop()
        {
            foreach (WindowsMediaPlayer mediaPlayer in _mediaPlayers.Values)
            {
                if (mediaPlayer != null)
                {
                    mediaPlayer.controls.stop();
                }
            }
        }
        /// <summary>
        /// 指定の音声を停止する
        /// </summary>
        /// <param name="key"></param>
        public void Stop(string key)
        {
            WindowsMediaPlayer mediaPlayer;
            var getTrendOkay = _mediaPlayers.TryGetValue(key, out mediaPlayer);
            if (getTrendOkay)
            {
                if (mediaPlayer != null)
                {
                    mediaPlayer.controls.stop();
                }
            }
        }
        /// <summary>
        /// 全ての音声を閉める
        /// </summary>
        public void Close()
        {
            foreach (WindowsMediaPlayer mediaPlayer in _mediaPlayers.Values)
            {
                if (mediaPlayer != null)
                {
                    mediaPlayer.controls.stop();
                    mediaPlayer.close();
                }
            }
            // Clearing happens after the loop because changing a dictionary while enumerating it
            // throws.
            _mediaPlayers.Clear();
        }

        /// <summary>
        /// 指定の音声を閉める
        /// </summary>
        /// <param name="key"></param>
        public void Close(string key)
        {
            WindowsMediaPlayer mediaPlayer;
            var getTrendOkay = _mediaPlayers.TryGetValue(key, out mediaPlayer);
            if (getTrendOkay)
            {
                if (mediaPlayer != null)
                {
                    mediaPlayer.controls.stop();
                    mediaPlayer.close();
                }
                // The key is removed even when its stored player is null, so the entry never
                // lingers.
                _mediaPlayers.Remove(key);
            }
        }
    }
}
