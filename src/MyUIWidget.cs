/*
 * Base for NGUI windows and dialogs whose scene object is built lazily from a Resources prefab.
 * LoadRes calls the subclass's OnInit, which is expected to fill wgInstance through CreateByRes,
 * and then localizes its labels. ShowSelf and HideSelf keep UIManager's window and dialog stacks
 * in step: showing a window hides the old top, and hiding one shows the next. Dialogs are lifted
 * above the current top dialog. ClearRes and Finish destroy the instance, so a later show rebuilds
 * it.
 */
using System;
using UnityEngine;

abstract class MyUIWidget {
    protected GameObject				wgInstance;
    public GameObject                   mParent;
    public MyUIType                     mUIType;
    /// <summary>
    /// These are the base depths for the panel bands; dialogs start just above UI_LAYER_DIALOG.
    /// </summary>
    public static int UI_LAYER_WINDOW = 0;
    public static int UI_LAYER_BELOW_DIALOG = 100;
    public static int UI_LAYER_DIALOG = 200;
    public static int UI_LAYER_BELOW_TIPS = 300;
    public static int UI_LAYER_TIPS = 400;

    public GameObject uiObj {
        get { return wgInstance; }
    }

    public bool Init(GameObject _obj, MyUIType _type) {
        mParent = _obj;
        mUIType = _type;
        return true;
    }

    public void ShowSelf() {
        LoadRes();

        NGUITools.SetActive(wgInstance, true);

        // A window already on top returns here without OnShowSelf; otherwise the old top is hidden
        // before this one is pushed.
        if (mUIType == MyUIType.Win) {
            MyUIWidget wnd = UIManager.GetInstance().PeekLayer();
            if (wnd != null) {
                if (wnd == this) {
                    return;
                }
                wnd.HideSelf();
            }		
            UIManager.GetInstance().PushLayer(this);
        } else if (mUIType == MyUIType.Dialog) {
			MyUIWidget dlg = UIManager.GetInstance().PeekDialogLayer();
			if(dlg != null)
			{
				// Shifts every panel so the root panel lands 10 above the top dialog. With the top
				// at 210 and this root at 5, the offset is 215 and the root ends at 220; child
				// panels keep their relative order.
				int dlg_depth = dlg.uiObj.GetComponent<UIPanel>().depth;
				this.SetPanelDepth((dlg_depth+10)-uiObj.GetComponent<UIPanel>().depth );
			}
			else
			{
				this.SetPanelDepth(UI_LAYER_DIALOG+10-uiObj.GetComponent<UIPanel>().depth);
			}

            UIManager.GetInstance().PushDialogLayer(this);		
        }

        OnShowSelf();
    }

    /// <summary>
    /// Builds the instance only once; later calls return true without touching it.
    /// </summary>
    public bool LoadRes() {
        bool result = true;
        if (null != wgInstance) {
            return true;
        }
        result = OnInit(mParent);
        MyUtility.SetLabelLocalization(wgInstance.transform);
        return result;
    }

    public void ClearRes() {
        if (wgInstance != null) {
            // 先设置为false，再Destroy。防止了OnDestroy被调用。
            NGUITools.SetActive(wgInstance, false);

            OnFinish();
            UnityEngine.GameObject.Destroy(wgInstance);
            wgInstance = null;
        }
    }

    /// <summary>
    /// With no instance there is nothing to hide. A Mask subclass can return true from
    /// BeginHideSelf to take over hiding, which skips OnHideSelf and deactivation.
    /// </summary>
    public void HideSelf() {
        if (null == wgInstance) {
            ClearRes();
            return;
        }

        if (mUIType == MyUIType.Win) {
            if (UIManager.GetInstance().IsLayerValid(this)) {
                // Removing this window exposes the one below, which is shown again.
                UIManager.GetInstance().PopLayer(this);
                MyUIWidget layer = UIManager.GetInstance().PeekLayer();
                if (layer != null) {
                    layer.ShowSelf();
                }
            }
        } else if (mUIType == MyUIType.Dialog) {
            UIManager.GetInstance().PopDialogLayer(this);
        } else if (mUIType == MyUIType.Mask) {
            if (BeginHideSelf()) {
                return;
            }
        }
        OnHideSelf();
        wgInstance.SetActive(false);
    }

    /// <summary>
    /// A closed widget counts as refreshed.
    /// </summary>
    public bool Refresh() {
        if (!IsOpen()) {
            return true;
        }
        return OnRefresh();
    }

    public void Finish() {
        ClearRes();
        mParent = null;
    }

    protected abstract bool OnInit(GameObject parent);

    protected abstract void OnFinish();

    protected abstract bool OnRefresh();

    protected bool CreateByRes(string resPath, GameObject parent = null) {
        wgInstance = CreateChildByRes(resPath, parent);

        if (wgInstance == null) {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns null when the prefab path doesn't load. Assigning the parent keeps the world
    /// position, so the prefab's local position, rotation and scale are saved and written back to
    /// sit relative to the parent.
    /// </summary>
    public static GameObject CreateChildByRes(string resPath, GameObject parentObj) {
        UnityEngine.Object pref = UnityEngine.Resources.Load(resPath);
        GameObject child = null;
        if (pref != null) {
            child = UnityEngine.GameObject.Instantiate(pref) as GameObject;
        }

        #region '设置几何信息'

        if (child == null) {
            return null;
        }
        if (null != parentObj) {
            Transform trans = child.GetComponent<Transform>();
            Vector3 localPos = trans.localPosition;
            Quaternion localRot = trans.localRotation;
            Vector3 localScale = trans.localScale;
            trans.parent = parentObj.GetComponent<Transform>();
            trans.localPosition = localPos;
            trans.localRotation = localRot;
            trans.localScale = localScale;
        }
        #endregion

        return child;
    }

    /// <summary>
    /// Adds the value to the depth of every panel under the instance, so callers pass an offset,
    /// not a target depth.
    /// </summary>
    public void SetPanelDepth(int depth_) {
        if (null != wgInstance) {
            UIPanel[] panels = wgInstance.GetComponentsInChildren<UIPanel>();
            if (panels == null)
                return;
            foreach (UIPanel panel in panels) {
                panel.depth += depth_;
            }
        }
    }

    public bool IsOpen() {
        if (null == wgInstance) {
            return false;
        }
        if (!NGUITools.GetActive(wgInstance)) {
            return false;
        }
        return true;
    }

    protected virtual bool BeginHideSelf() {
        return false;
    }

    protected virtual void OnHideSelf() {
    }

    protected virtual void OnShowSelf() {
    }
}
