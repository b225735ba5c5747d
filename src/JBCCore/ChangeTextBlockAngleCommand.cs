/*
 * Sets or restores the Angle of the card's current text block, taking the block at call time, so
 * undo relies on the same block still being current.
 */
using System.Windows;

namespace PrivaTra.JBCCore
{
	//this changes the angle of the text
	internal class ChangeTextBlockAngleCommand : ICommand
	{
		private double _Val;
		private double _PrevVal;
		private JBCCard _UiElement;

		public ChangeTextBlockAngleCommand( double val, double prevVal, JBCCard uiElement )
		{
			_Val = val;
			_PrevVal = prevVal;
			_UiElement = uiElement;
		}

		// Execute
		public void Execute()
		{
			_UiElement.CurTextBlock.Angle = _Val;
		}

		// Un-execute
		public void UnExecute()
		{
			_UiElement.CurTextBlock.Angle = _PrevVal;
		}
	}
}
