/*
 * Execute sets the card background's L to the new value and UnExecute sets it back to prevVal;
 * both values are fixed when the command is built.
 */
using System.Windows;

namespace PrivaTra.JBCCore
{
	//This changes the lightness of the background
	internal class ChangeLCommand : ICommand
	{
		private double _Val;
		private double _PrevVal;
		private JBCCard _UiElement;

		public ChangeLCommand( double val, double prevVal, JBCCard uiElement )
		{
			_Val = val;
			_PrevVal = prevVal;
			_UiElement = uiElement;
		}

		// Execute
		public void Execute()
		{
			_UiElement.Bg.L = _Val;
		}

		// Un-execute
		public void UnExecute()
		{
			_UiElement.Bg.L = _PrevVal;
		}
	}
}
