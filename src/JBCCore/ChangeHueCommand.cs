/*
 * Execute sets the card background's Hue to the new value; UnExecute sets it back to prevVal, so
 * undo reads nothing from the card itself.
 */
using System.Windows;

namespace PrivaTra.JBCCore
{
	//this changes the hue of the background
	internal class ChangeHueCommand : ICommand
	{
		private double _Val;
		private double _PrevVal;
		private JBCCard _UiElement;

		public ChangeHueCommand( double val, double prevVal, JBCCard uiElement )
		{
			_Val = val;
			_PrevVal = prevVal;
			_UiElement = uiElement;
		}

		// Execute
		public void Execute()
		{
			_UiElement.Bg.Hue = _Val;
		}

		// Un-execute
		public void UnExecute()
		{
			_UiElement.Bg.Hue = _PrevVal;
		}
	}
}
