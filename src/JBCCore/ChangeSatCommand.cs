/*
 * Execute sets the card background's Sat to the new value and UnExecute sets it back to prevVal;
 * both values are fixed when the command is built.
 */
using System.Windows;

namespace PrivaTra.JBCCore
{
	//this changes the saturation of the background
	internal class ChangeSatCommand : ICommand
	{
		private double _Val;
		private double _PrevVal;
		private JBCCard _UiElement;

		public ChangeSatCommand( double val, double prevVal, JBCCard uiElement )
		{
			_Val = val;
			_PrevVal = prevVal;
			_UiElement = uiElement;
		}

		// Execute
		public void Execute()
		{
			_UiElement.Bg.Sat = _Val;
		}

		// Un-execute
		public void UnExecute()
		{
			_UiElement.Bg.Sat = _PrevVal;
		}
	}
}
