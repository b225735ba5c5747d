/*
 * Undoable edit commands for a card editor. Each class stores a new value, the value it replaces,
 * and the target picture or card; Execute writes the new value and UnExecute writes the old one
 * back. Running Execute and then UnExecute leaves the target as it was, provided nothing else
 * changed it in between. The card-wide dialog commands reach each of the JBCCard.N_FIELDS text
 * blocks or frames by selecting it and writing through the card's current selection, then restore
 * the selection that was active before.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;


namespace PrivaTra.JBCCore
{
    //изменили картинку на подложке
    internal class ChangePictureTrimCommand : ICommand
    {
        /// <summary>
        /// Trim amounts for the four edges, which Execute applies; the _Prev fields hold what
        /// UnExecute restores. Both sets are used as given, with no range checks.
        /// </summary>
        private double _Left = 0.0; private double _Right = 0.0; private double _Top = 0.0; private double _Bottom = 0.0;
        private double _PrevLeft = 0.0; private double _PrevRight = 0.0; private double _PrevTop = 0.0; private double _PrevBottom = 0.0;
        private JBCPicture _UiElement;

        public ChangePictureTrimCommand(double left, double right, double top, double bottom,
                                            double prevLeft, double prevRight, double prevTop, double prevBottom,
                                            JBCPicture uiElement)
        {
            _Left = left; _Right = right; _Top = top; _Bottom = bottom;
            _PrevLeft = prevLeft; _PrevRight = prevRight; _PrevTop = prevTop; _PrevBottom = prevBottom;
            _UiElement = uiElement;
        }

        public void Execute()
        {
            // With a null picture, Execute and UnExecute do nothing rather than throw; the same
            // guard appears in every picture command in this file.
            if (_UiElement != null)
            {
                _UiElement.TrimLeft = _Left; _UiElement.TrimTop = _Top; _UiElement.TrimRight = _Right; _UiElement.TrimBottom = _Bottom;
            }
        }

        public void UnExecute()
        {
            if (_UiElement != null)
            {
                _UiElement.TrimLeft = _PrevLeft; _UiElement.TrimTop = _PrevTop; _UiElement.TrimRight = _PrevRight; _UiElement.TrimBottom = _PrevBottom;
            }
        }
    }

    //изменили угол поворота картинки на подложке
    internal class ChangePictureAngleCommand : ICommand
    {
        /// <summary>
        /// The angle is stored exactly as passed; no normalisation happens here, so 370 stays 370
        /// when it is written to JBCPicture.Angle.
        /// </summary>
        private double _Val = 0.0;
        private double _PrevVal = 0.0;
        private JBCPicture _UiElement;

        public ChangePictureAngleCommand(double val, double prevVal, JBCPicture uiElement)
        {
            _Val = val;
            _PrevVal = prevVal;
            _UiElement = uiElement;
        }

        public void Execute()
        {
            if (_UiElement != null)
            {
                _UiElement.Angle = _Val;
            }
        }

        public void UnExecute()
        {
            if (_UiElement != null)
            {
                _UiElement.Angle = _PrevVal;
            }
        }
    }

    //изменили масштаб картинки на подложке
    internal class ChangePictureScaleCommand : ICommand
    {
        /// <summary>
        /// Scale factors are stored as given and written straight to JBCPicture.Scale.
        /// </summary>
        private double _Val = 0.0;
        private double _PrevVal = 0.0;
        private JBCPicture _UiElement;

        public ChangePictureScaleCommand(double val, double prevVal, JBCPicture uiElement)
        {
            _Val = val;
            _PrevVal = prevVal;
            _UiElement = uiElement;
        }

        public void Execute()
        {
            if (_UiElement != null)
            {
                _UiElement.Scale = _Val;
            }
        }

        public void UnExecute()
        {
            if (_UiElement != null)
            {
                _UiElement.Scale = _PrevVal;
            }
        }
    }

    //изменили положение картинки на подложке
    internal class ChangePicturePosCommand : ICommand
    {
        /// <summary>
        /// Point is a value type, so the command keeps its own copies; later changes to the
        /// caller's Point variables do not affect what Execute or UnExecute writes.
        /// </summary>
        private Point _Pos = new Point(0.0, 0.0);
        private Point _PrevPos = new Point(0.0, 0.0);
        private JBCPicture _UiElement;

        public ChangePicturePosCommand(Point pos, Point prevPos, JBCPicture uiElement)
        {
            _Pos = pos;
            _PrevPos = prevPos;
            _UiElement = uiElement;
        }

        public void Execute()
        {
            if (_UiElement != null)
            {
                _UiElement.Pos = _Pos;
            }
        }

        public void UnExecute()
        {
            if (_UiElement != null)
            {
                _UiElement.Pos = _PrevPos;
            }
        }
    }

    //изменили видимость картинки на подложке
    internal class ChangePictureExistsCommand : ICommand
    {
        /// <summary>
        /// The visibility flag to set; _PrevVal restores the earlier state on undo.
        /// </summary>
        private bool _Val = false;
        private bool _PrevVal = false;
        private JBCPicture _UiElement;

        public ChangePictureExistsCommand(bool val, bool prevVal, JBCPicture uiElement)
        {
            _Val = val;
            _PrevVal = prevVal;
            _UiElement = uiElement;
        }

        public void Execute()
        {
            if (_UiElement != null)
            {
                _UiElement.Exists = _Val;
            }
        }

        public void UnExecute()
        {
            if (_UiElement != null)
            {
                _UiElement.Exists = _PrevVal;
            }
        }
    }

    //изменили фото в карточке
    internal class ChangePhotoCommand : ICommand
    {
        /// <summary>
        /// The card is the null-checked target, but both pictures have Exists set without a check,
        /// so they must be non-null whenever the card is non-null.
        /// </summary>
        private JBCPicture _Val;
        private JBCPicture _PrevVal;
        private JBCCard _UiElement;

        public ChangePhotoCommand(JBCPicture val, JBCPicture prevVal, JBCCard uiElement)
        {
            _Val = val;
            _PrevVal = prevVal;
            _UiElement = uiElement;
        }

        public void Execute()
        {
            if (_UiElement != null)
            {
                // The old photo is hidden before the card points at the new one, and the new one
                // is shown last; UnExecute mirrors this. If both pictures are the same object, the
                // false-then-true order leaves it visible in both directions.
                _PrevVal.Exists = false;
                _UiElement.Photo = _Val;
                _Val.Exists = true;
            }
        }

        public void UnExecute()
        {
            if (_UiElement != null)
            {
                _Val.Exists = false;
                _UiElement.Photo = _PrevVal;
                _PrevVal.Exists = true;
            }
        }
    }

    //изменили логотип в карточке
    internal class ChangeLogoCommand : ICommand
    {
        private JBCPicture _Val;
        private JBCPicture _PrevVal;
        private JBCCard _UiElement;

        public ChangeLogoCommand(JBCPicture val, JBCPicture prevVal, JBCCard uiElement)
        {
            _Val = val;
            _PrevVal = prevVal;
            _UiElement = uiElement;
        }

        public void Execute()
        {
            if (_UiElement != null)
            {
                // Same swap as ChangePhotoCommand, applied to the card's Logo slot.
                _PrevVal.Exists = false;
                _UiElement.Logo = _Val;
                _Val.Exists = true;
            }
        }

        public void UnExecute()
        {
            if (_UiElement != null)
            {
                _Val.Exists = false;
                _UiElement.Logo = _PrevVal;
                _PrevVal.Exists = true;
            }
        }
    }

    //изменили цвет текста с использованием диалога
    internal class ChangeTextColorDlgCommand : ICommand
    {
        private JBCCard _UiElement;
        private Color _Value;
        /// <summary>
        /// One slot per card field. The constructor copies prevValues element by element, so that
        /// array needs at least N_FIELDS entries, and later edits to it do not reach this command.
        /// </summary>
        private Color[] _PrevValues = new Color[JBCCard.N_FIELDS];
        /// <summary>
        /// Scratch field that holds the selected text block only while Execute or UnExecute runs.
        /// </summary>
        private JBCTextBlock cur;

        public ChangeTextColorDlgCommand(Color value, Color[] prevValues, JBCCard uiElement)
        {
            _Value = value; _UiElement = uiElement;
            for (int i = 0; i != JBCCard.N_FIELDS; ++i)
                _PrevValues[i] = prevValues[i];
        }

        public void Execute()
        {
            // The loop writes through CurTextBlock after SelectTextBlock(i), so the selection
            // moves with each field; it is saved here and put back at the end so the user's
            // selection survives.
            cur = _UiElement.CurTextBlock;
            for (int i = 0; i != JBCCard.N_FIELDS; ++i)
            {
                _UiElement.SelectTextBlock(i);
                // Every field receives the single chosen colour.
                _UiElement.CurTextBlock.Clr = _Value;
            }
            _UiElement.CurTextBlock = cur;
        }

        public void UnExecute()
        {
            cur = _UiElement.CurTextBlock;
            for (int i = 0; i != JBCCard.N_FIELDS; ++i)
            {
                _UiElement.SelectTextBlock(i);
                // Each field gets back its own earlier colour from slot i.
                _UiElement.CurTextBlock.Clr = _PrevValues[i];
            }
            _UiElement.CurTextBlock = cur;
        }
    }

    //изменили цвет рамки с использованием диалога
    internal class ChangeFrameColorDlgCommand : ICommand
    {
        private JBCCard _UiElement;
        private Color _Value;
        /// <summary>
        /// Previous frame colours, one per field, indexed like the text blocks.
        /// </summary>
        private Color[] _PrevValues = new Color[JBCCard.N_FIELDS];
        private JBCFrame cur;

        public ChangeFrameColorDlgCommand(Color value, Color[] prevValues, JBCCard uiElement)
        {
            _Value = value; _UiElement = uiElement;
            for (int i = 0; i != JBCCard.N_FIELDS; ++i)
                _PrevValues[i] = prevValues[i];
        }

        public void Execute()
        {
            cur = _UiElement.CurFrame;
            for (int i = 0; i != JBCCard.N_FIELDS; ++i)
            {
                // SelectTextFrame(i) moves CurFrame to frame i, and the colour is written through
                // it; the frame selected before the loop is restored afterwards.
                _UiElement.SelectTextFrame(i);
                _UiElement.CurFrame.Clr = _Value;
            }
            _UiElement.CurFrame = cur;
        }

        public void UnExecute()
        {
            cur = _UiElement.CurFrame;
            for (int i = 0; i != JBCCard.N_FIELDS; ++i)
            {
                _UiElement.SelectTextFrame(i);
                _UiElement.CurFrame.Clr = _PrevValues[i];
            }
            _UiElement.CurFrame = cur;
        }
    }

    //изменили параметры подложки карточки с использованием диалога
    internal class ChangeBgOptionsDlgCommand : ICommand
    {
        /// <summary>
        /// Fields without the B prefix hold the new background settings for Execute; the B-prefixed
        /// fields hold the earlier ones that UnExecute restores.
        /// </summary>
        private JBCCard _UiElement;
        private double _Angle;
        private double _Shift;
        private double _Scale;
        private double _BAngle;
        private double _BShift;
        private double _BScale;
        private Color _Clr;
        private Color _BClr;
        private int _CurImgIndex;
        private int _BCurImgIndex;

        public ChangeBgOptionsDlgCommand(double angle, double shift, double scale, Color clr, int curImg,
                                         double bAngle, double bShift, double bScale, Color bClr, int bCurImg,
                                         JBCCard uiElement)
        {
            _Angle = angle; _Shift = shift; _Scale = scale; _Clr = clr; _CurImgIndex = curImg;
            _BAngle = bAngle; _BShift = bShift; _BScale = bScale; _BClr = bClr; _BCurImgIndex = bCurImg;
            _UiElement = uiElement;
        }

        public void Execute()
        {
            // All five settings are written through the card's Bg object, with the image index
            // written last.
            _UiElement.Bg.Angle = _Angle; _UiElement.Bg.Shift = _Shift; _UiElement.Bg.Scale = _Scale; _UiElement.Bg.Clr = _Clr;
            _UiElement.Bg.CurImgIndex = _CurImgIndex;
        }

        public void UnExecute()
        {
            _UiElement.Bg.Angle = _BAngle; _UiElement.Bg.Shift = _BShift; _UiElement.Bg.Scale = _BScale; _UiElement.Bg.Clr = _BClr;
            _UiElement.Bg.CurImgIndex = _BCurImgIndex;
        }
    }

    //изменили параметры всех текстов с использованием диалога
    internal class ChangeTextOptionsDlgCommand : ICommand
    {
        private JBCCard _UiElement;
        /// <summary>
        /// This allocation is replaced in the constructor by the caller's own array, whereas
        /// _PrevValues keeps its own array and receives element copies.
        /// </summary>
        private JBCTextBlock.Params[] _Value = new JBCTextBlock.Params[JBCCard.N_FIELDS];
        private JBCTextBlock.Params[] _PrevValues = new JBCTextBlock.Params[JBCCard.N_FIELDS];
        private JBCTextBlock cur;

        public ChangeTextOptionsDlgCommand(JBCTextBlock.Params[] value, JBCTextBlock.Params[] prevValues, JBCCard uiElement)
        {
            // _Value holds the caller's array itself, not a copy, so later changes to that array
            // change what Execute applies; both arrays need at least N_FIELDS entries.
            _Value = value; _UiElement = uiElement;
            for (int i = 0; i != JBCCard.N_FIELDS; ++i)
                _PrevValues[i] = prevValues[i];
        }

        public void Execute()
        {
            cur = _UiElement.CurTextBlock;
            for (int i = 0; i != JBCCard.N_FIELDS; ++i)
            {
                _UiElement.SelectTextBlock(i);
                // Only the font name, size, style, colour and angle are written, and each field i
                // takes its own entry i rather than one shared value.
                _UiElement.CurTextBlock.FntName = _Value[i].FntName;
                _UiElement.CurTextBlock.FntSz = _Value[i].FntSz;
                _UiElement.CurTextBlock.FntStyle = _Value[i].FntStyle;
                _UiElement.CurTextBlock.Clr = _Value[i].Clr;
                _UiElement.CurTextBlock.Angle = _Value[i].Angle;
            }
            _UiElement.CurTextBlock = cur;
        }

        public void UnExecute()
        {
            cur = _UiElement.CurTextBlock;
            for (int i = 0; i != JBCCard.N_FIELDS; ++i)
            {
                _UiElement.SelectTextBlock(i);
                // Restores the same five properties from each field's saved entry, then the
                // earlier selection.
                _UiElement.CurTextBlock.FntName = _PrevValues[i].FntName;
                _UiElement.CurTextBlock.FntSz = _PrevValues[i].FntSz;
                _UiElement.CurTextBlock.FntStyle = _PrevValues[i].FntStyle;
                _UiElement.CurTextBlock.Clr = _PrevValues[i].Clr;
                _UiElement.CurTextBlock.Angle = _PrevValues[i].Angle;
            }
            _UiElement.CurTextBlock = cur;
        }
    }
}
