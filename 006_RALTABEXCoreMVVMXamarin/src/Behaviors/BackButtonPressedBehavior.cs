/*
 * Turns a page's back-button event into an ICommand call, so a view model can react through
 * binding. Attaching subscribes to BackButtonPressed and detaching unsubscribes; each press runs
 * the command with a null parameter when it allows execution.
 */
using RALTABEX.Core.MVVM.Xamarin.Controls;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace RALTABEX.Core.MVVM.Xamarin.Behaviors
{
	public class BackButtonPressedBehavior : BehaviorBase<ContentPageBase>
	{
		/// <summary>
		/// OneWay by default, so the command comes from the binding source into the behavior.
		/// </summary>
		public static readonly BindableProperty CommandProperty =
			BindableProperty.Create(
				propertyName: nameof(BackButtonPressedBehavior.Command),
				returnType: typeof(ICommand),
				declaringType: typeof(BackButtonPressedBehavior),
				defaultValue: default(ICommand),
				defaultBindingMode: BindingMode.OneWay
			);

		public ICommand Command
		{
			get
			{
				return (ICommand)GetValue(BackButtonPressedBehavior.CommandProperty);
			}
			set
			{
				SetValue(BackButtonPressedBehavior.CommandProperty, value);
			}
		}

		protected override void OnAttachedTo(ContentPageBase bindable)
		{
			base.OnAttachedTo(bindable);
			bindable.BackButtonPressed += this.OnEvent;
		}

		protected override void OnDetachingFrom(ContentPageBase bindable)
		{
			base.OnDetachingFrom(bindable);
			// Without this removal the page would keep invoking this handler after detaching.
			bindable.BackButtonPressed -= this.OnEvent;
		}

		private void OnEvent(object sender, EventArgs e)
		{
			// With no bound command the press is ignored.
			if (this.Command == null) { return; }
			if (this.Command.CanExecute(null))
			{
				Command.Execute(null);
			}
		}
	}
}
