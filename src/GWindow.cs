/*
 * Abstract MonoBehaviour base that the windows here derive from. It holds two name strings, a
 * hidden flag and a window kind (popup, window or main UI), and declares the OnShow and OnHide
 * hooks that subclasses override.
 */
using System;
using UnityEngine;

	public abstract class GWindow : MonoBehaviour
    {
        #region -> enums <-

        public enum GWinType
        {
            Popup,
            Win,
            MainUI
        };

        #endregion -> enums <-

        #region -> public fields <-

        /// <summary>
        /// srcui型大写类名.
        /// </summary>
        public string preWin = String.Empty;

        /// <summary>
        /// 用来跳转窗口引用
        /// </summary>
        public string winName = String.Empty;


        public bool isHidden = true;

        public GWinType winType = GWinType.Win;

        #endregion -> public fields <-

        #region -> public methods <-

        /// <summary>
        /// Both hooks are empty here, so a subclass that overrides only one of them keeps the other
        /// as a no-op.
        /// </summary>
        public virtual void OnShow(object data = null)
        {
        }

        public virtual void OnHide()
        { }

        #endregion -> public methods <-
    }
