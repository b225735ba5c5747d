/*
 * Moves the current text block and sets the card's text layout number in one undoable step.
 * Execute and UnExecute each write the layout first, then the X and Y of a stored Point to the
 * current block.
 */
using System.Windows;

namespace PrivaTra.JBCCore
{
	//This changes the outer text block position
	//eg. middle, top middle, bottom middle
	internal class ChangeTextPosCommand : ICommand
	{
		private Point _Pos;
		private Point _PrevPos;
		private int _LayoutNumber;
		private int _PrevLayoutNumber;
		private JBCCard _UiElement;

		public ChangeTextPosCommand( int number, int prevNumber, Point pos, Point prevPos, JBCCard uiElement )
		{
			_LayoutNumber = number;
			_PrevLayoutNumber = prevNumber;
			_Pos = pos;
			_PrevPos = prevPos;
			_UiElement = uiElement;
		}

		// Execute
		public void Execute()
		{
			_UiElement.CurTextLayout = _LayoutNumber;
			// For pos (10, 20), TextPosX becomes 10 and TextPosY becomes 20.
			_UiElement.CurTextBlock.TextPosX = _Pos.X;
			_UiElement.CurTextBlock.TextPosY = _Pos.Y;
		}

		// Un-execute
		public void UnExecute()
		{
			_UiElement.CurTextLayout = _PrevLayoutNumber;
			_UiElement.CurTextBlock.TextPosX = _PrevPos.X;
			_UiElement.CurTextBlock.TextPosY = _PrevPos.Y;
		}
	}
}
