/*
 * Execute sets TextAlignment on the card's current text block to the new value and UnExecute sets
 * it to prevVal; the block is looked up at each call, not stored.
 */
using System.Windows;

namespace PrivaTra.JBCCore
{
	//This changes the text alignment
	//eg. left, center, right
	internal class ChangeTextBlockAlignCommand : ICommand
	{
		private TextAlignment _Val;
		private TextAlignment _PrevVal;
		private JBCCard _UiElement;

		public ChangeTextBlockAlignCommand( TextAlignment val, TextAlignment prevVal, JBCCard uiElement )
		{
			_Val = val;
			_PrevVal = prevVal;
			_UiElement = uiElement;
		}

		// Execute
		public void Execute()
		{
			_UiElement.CurTextBlock.TextAlignment = _Val;
		}

		// Un-execute
		public void UnExecute()
		{
			_UiElement.CurTextBlock.TextAlignment = _PrevVal;
		}
	}
}
