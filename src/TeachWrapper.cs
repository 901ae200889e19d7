/*
 * Hosts a GameObject inside the FairyGUI tree. A zero-size, non-touchable GGraph is added to the
 * UI, and SetGameObjectToGoWrapper wraps an object in a GoWrapper placed on that graph. The
 * UITeach_Sheld extensions then show, hide, place and scale the wrapper.
 */
using UnityEngine;
using FairyGUI;
using NGame;

public class TeachWrapper  {
    private GGraph ggraph;
    GoWrapper goWrapper;

    public string teachFlag;

    public TeachWrapper() {
        if (ggraph == null) {
            ggraph = new GGraph();
            ggraph.SetSize(0, 0);
            // When the battle HUD exists, the graph goes into its first child component with
            // sortingOrder 1; otherwise it goes straight under GRoot.
            if (UIHudBattlePVP1.inst == null) {
                GRoot.inst.AddChild(ggraph);
            } else {
                UIHudBattlePVP1.inst.GetChildAt(0).asCom.AddChild(ggraph);
            }
            ggraph.touchable = false;
            ggraph.sortingOrder = 1;
        }
    }
    public TeachWrapper(Vector2 pivot) {
        if (ggraph == null) {
            ggraph = new GGraph();
            ggraph.SetSize(0, 0);
            GRoot.inst.AddChild(ggraph);
            ggraph.SetPivot(pivot.x, pivot.y);
            ggraph.touchable = false;
        }
    }

    public bool IsHaveObj {
        get {
            return ggraph != null && goWrapper != null && goWrapper.wrapTarget != null;
        }
    }

    public bool IsVisible {
        get {
            return goWrapper != null && (goWrapper.visible);
        }
    }

    public GoWrapper SetGameObjectToGoWrapper(GameObject obj) {
        if (obj != null) {
            // The first call creates the wrapper and sets it as the graph's native object; later
            // calls reuse that wrapper and only swap its target.
            if (goWrapper == null) {
                goWrapper = new GoWrapper(obj);
                ggraph.SetNativeObject(goWrapper);
                goWrapper.touchable = false;
            } else {
                goWrapper.wrapTarget = obj;
            }

        } else {
            Debug.LogError("Object is null");
        }
        return goWrapper;
    }

    public void ShowObj() {
        if (goWrapper != null) {
            goWrapper.visible = true;
        }
    }

    public void Hide() {
        if (goWrapper != null) {
            goWrapper.visible = false;
        }
    }

    /// <summary>
    /// CacheRenderers and CurWrapperObj need an earlier SetGameObjectToGoWrapper call, because
    /// goWrapper is null until then.
    /// </summary>
    public void CacheRenderers() {
        goWrapper.CacheRenderers();
    }


    public GoWrapper GetCurrentWrapper() {
        return goWrapper;
    }

    public GameObject CurWrapperObj() {
        return goWrapper.wrapTarget;
    }

    public void Dispose() {
        if (goWrapper != null) {
            Object.Destroy(goWrapper.wrapTarget);
        }
    }
}
