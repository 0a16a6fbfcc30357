namespace Tween
{
	using System;

	/// <summary>
	/// Calls an action and ends at once. With once set it is called on the first run only, not
	/// again when a RepeatForever starts it over.
	/// </summary>
	public class InvokeAction : BaseTween
	{
		private readonly Action action;
		private readonly bool once;
		private bool invoked;

		public InvokeAction(Action action, bool once)
		{
			this.action = action;
			this.once = once;
		}

		public override float Update(float dt)
		{
			if (!(once && invoked)) {
				invoked = true;
				action();
			}
			IsDone = true;
			return dt;
		}
	}

	/// <summary>
	/// As InvokeAction, calling the delegate with the target.
	/// </summary>
	public class InvokeDelegate : BaseTween
	{
		private readonly InvokeAction call;

		public InvokeDelegate(TweenDelegate tweenDelegate, bool once)
		{
			call = new InvokeAction(() => tweenDelegate(Target), once);
		}

		public override float Update(float dt)
		{
			IsDone = true;
			return call.Update(dt);
		}
	}
}
