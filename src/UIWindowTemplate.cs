using System;
using FairyGUI;
using NFramework;

/// <summary>
/// What UIManager keeps of every screen: its life scope, the parameters it was shown with and the
/// calls of the window stack.
/// </summary>
public abstract class UIWindow : Window
{
    public readonly ELifeScope lifeScope;
    protected object[] showParamsData;

    protected UIWindow(ELifeScope scope)
    {
        lifeScope = scope;
    }

    internal object[] ShowParams
    {
        set { showParamsData = value; }
    }

    /// <summary>
    /// Set once the content has been built by OnInit; OnDisposed runs only then.
    /// </summary>
    protected abstract bool Inited { get; }

    public virtual void OnPushToWindowStackTop() { }
    public virtual void OnPushToWindowStackInside() { }
    public virtual void OnBackToWindowStackTop() { }
    public virtual void OnPopLeaveWindowStack() { }
    protected virtual void OnDisposed() { }

    public override void Dispose()
    {
        if (!isDisposed && Inited)
        {
            OnDisposed();
        }
        base.Dispose();
    }
}

/// <summary>
/// A screen whose content pane, and child 0, is mainComp, made by the creator when the window is
/// first shown: the derived constructors add their packages after this constructor has run.
/// </summary>
public class UIWindowTemplate<T, TMain> : UIWindow where T : UIWindowTemplate<T, TMain>, new() where TMain : GComponent
{
    public TMain mainComp;
    private readonly Func<TMain> m_Creator;

    public UIWindowTemplate(Func<TMain> creator) : this(creator, ELifeScope.Global)
    {
    }

    public UIWindowTemplate(Func<TMain> creator, ELifeScope scope) : base(scope)
    {
        m_Creator = creator;
    }

    public static T CreateInstance()
    {
        return new T();
    }

    protected override bool Inited
    {
        get { return mainComp != null; }
    }

    protected override void OnInit()
    {
        base.OnInit();
        mainComp = m_Creator();
        contentPane = mainComp;

        // A close button of the content, or of its frame, closes the window; screens that want
        // another action replace the handler with onClick.Set.
        GObject close = mainComp.GetChild("closeBtn");
        if (close == null && frame != null)
        {
            close = frame.GetChild(UIConst.BTN_NAME_CLOSE);
        }
        if (close != null)
        {
            close.onClick.Add(() => UIManager.CloseWindow(this));
        }
    }
}
