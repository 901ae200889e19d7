/*
 * Hosts a Unity GameObject in the FairyGUI display list through a zero-size, non-touchable GGraph,
 * added to the UI root or to a given component. SetGameObjectToGoWrapper creates the GoWrapper on
 * first use and later only retargets it, so one instance shows one object at a time. ShowObj and
 * Hide toggle visibility and do nothing before an object is set.
 */
using System;
using UnityEngine;
using FairyGUI;
using NToolset;
using NUIExport.basic;


public class UIWrapperEffect
{

    GGraph ggraph = null;

    GoWrapper goWrapper = null;

    public UIWrapperEffect()
    {
        if (ggraph == null)
        {
            ggraph = new GGraph();
            ggraph.SetSize(0, 0);
            GRoot.inst.AddChild(ggraph);
            ggraph.touchable = false;
        }       
    }

    public UIWrapperEffect(GComponent go)
    {
        if (ggraph == null)
        {
            ggraph = new GGraph();
            ggraph.SetSize(0, 0);
            go.AddChild(ggraph);
            ggraph.touchable = false;
        }
    }

    //设置GameObject物体的层级，均在UI的层级中，但是显示时显示在本UI的最前方。这样可以避免本UI下的下一个UI显示在这个物体之上
    public GoWrapper SetGameObjectToGoWrapper(GameObject obj)
    {
        if (obj != null)
        {
            if (goWrapper == null)
            {

                goWrapper = new GoWrapper(obj);
                ggraph.SetNativeObject(goWrapper);
                goWrapper.touchable = false;
            }
            else
            {
                goWrapper.wrapTarget = obj;
            }
        }
        else
            Debug.LogError("Object is null");
        // A null object logs an error and returns the current wrapper, which is null if none was
        // set yet.
        return goWrapper;
    }

    //控制显示
    public void ShowObj()
    {
        if (goWrapper != null)
        {
            goWrapper.visible = true;
        }
    }

    //控制隐藏
    public void Hide()
    {
        if (goWrapper != null)
        {
            goWrapper.visible = false;
        }
    }

}
