/*
 * Keeps a multicast callback list that Call invokes only when non-empty; Add lets each delegate be
 * registered at most once.
 */
using UnityEngine;

public class AnimationKeyEventListener
{
	public delegate void EventDelegate();
	private event EventDelegate mCallback;

    public bool isEmpty
    {
        get
        {
            return mCallback == null;
        }
    }

	public void Call()
	{
		if (mCallback != null)
		{
			mCallback();
		}
	}

	public void Add(EventDelegate callback)
	{
		// Removing first means a repeated Add never makes the callback fire twice.
		mCallback -= callback;
		mCallback += callback;
	}

	public void Remove(EventDelegate callback)
	{
		mCallback -= callback;
	}

	public void Clear()
	{
		mCallback = null;
	}
}
