/*
 * Models a five-field business card on a WPF canvas. Each text block is paired with a frame whose
 * angle and position are bound to it, alongside a background, an optional photo and logo, and an
 * undo history. Text comes from a UserInfo set of fields that AdjustText2LayoutN splits or merges
 * across the blocks for the current layout number, and ArrangeText then places the blocks using
 * fixed margins and each block's ActualSz. Changing CurTextLayout runs that sequence through a
 * dependency-property callback after storing the previous texts, and changing CurBg pushes the
 * index into the background. Save writes a binary stream that Load reads back in the same order,
 * and LoadOld converts an older stream layout.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace PrivaTra.JBCCore
{
    /// <summary>
    /// Card document holding the five block/frame pairs, the background, the pictures and the undo
    /// history. Dependency properties give it change callbacks and render invalidation, and the
    /// property setters also raise PropertyChanged.
    /// </summary>
    class JBCCard : JBCObj,INotifyPropertyChanged
    {
        /// <summary>
        /// Number of text blocks and of frames. Every loop over text and frame runs to this count,
        /// and the layout code addresses indexes 0 to 4 directly.
        /// </summary>
        public const int N_FIELDS = 5;

        /// <summary>
        /// Parallel arrays: text[i] and frame[i] are created together, share Id i, and frame[i]'s
        /// angle and position are bound to text[i].
        /// </summary>
        public JBCTextBlock[] text;
        public JBCFrame[] frame;
        /// <summary>
        /// Image pool handed to the background and searched by LoadOld to match an old background
        /// image name.
        /// </summary>
        ImagePool images;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Source fields for the card text. Each starts as a placeholder label so a new card shows
        /// sample text, and SetTextStartingValues and AdjustText2LayoutN join them with newlines
        /// into the blocks.
        /// </summary>
        internal class UserInfo
        {
            internal string tmplName;
            internal string cName = "Company Name";
            internal string name = "Name";
            internal string title = "Title";
            internal string addr1 = "Address Line 1";
            internal string addr2 = "Address Line 2";
            internal string city = "City, State/Province";
            internal string zip = "Zip/Postal Code";
            internal string email = "Email Address";
            internal string site = "Website Address";
            internal string phone1 = "Phone: Number 1";
            internal string phone2 = "Phone: Number 2";
        }
        UserInfo info;
        /// <summary>
        /// Replacing the info rewrites the block texts with skip false, so even layout 10 gets
        /// refilled. ArrangeText isn't called, so positions stay where they were.
        /// </summary>
        public UserInfo Info
        {
            get
            {
                return info;
            }
            set
            {
                info = value;
                // update text and layout here
                AdjustText2LayoutN(false);
            }
        }


        JBCPicture bPhoto;
        /// <summary>
        /// Photo that was current before the last AddPhoto call. It stays set even when that call
        /// rolled back.
        /// </summary>
        internal JBCPicture BPhoto
        {
            get
            {
                return bPhoto;
            }
        }
        JBCPicture bLogo;
        /// <summary>
        /// Logo that was current before the last AddLogo call, kept the same way as BPhoto.
        /// </summary>
        internal JBCPicture BLogo
        {
            get
            {
                return bLogo;
            }
        }

        /// <summary>
        /// Frame placement modes. AdjustText2LayoutN sets None on the frames whose blocks it
        /// empties.
        /// </summary>
        internal enum FramePos { None, Exact, Left, Right, Cardlong };
        public enum TextStyle { Regular, Bold, Italic, BoldItalic };
        /// <summary>
        /// Background image index, default 1. The callback copies it into Bg.CurImgIndex, and WPF
        /// invokes it only when the value actually changes, so a non-blank card never triggers it
        /// in the constructor.
        /// </summary>
        public static readonly DependencyProperty CurBgProperty = DependencyProperty.Register("CurBg", typeof(int), typeof(JBCCard), new FrameworkPropertyMetadata(1, FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback(CurBgChangedCallback)));
        public static readonly DependencyProperty UnDoProperty = DependencyProperty.Register("UnDo", typeof(UnDoRedo), typeof(JBCCard));
        /// <summary>
        /// Layout number, default 0. ArrangeText places layouts 0 to 9 and leaves positions alone
        /// for 10, and the callback refills and rearranges the blocks on every change.
        /// </summary>
        public static readonly DependencyProperty CurTextLayoutProperty = DependencyProperty.Register("CurTextLayout", typeof(int), typeof(JBCCard), new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback(CurTextLayoutChangedCallback)));
        /// <summary>
        /// Holds the layout that was current before the last change, as set by
        /// CurTextLayoutChangedCallback. It has no callback of its own.
        /// </summary>
        public static readonly DependencyProperty PrevTextLayoutProperty = DependencyProperty.Register("PrevTextLayout", typeof(int), typeof(JBCCard), new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty BgProperty = DependencyProperty.Register("Bg", typeof(JBCBg), typeof(JBCCard));
        public static readonly DependencyProperty PhotoProperty = DependencyProperty.Register("Photo", typeof(JBCPicture), typeof(JBCCard));
        public static readonly DependencyProperty LogoProperty = DependencyProperty.Register("Logo", typeof(JBCPicture), typeof(JBCCard));
        public static readonly DependencyProperty CurTextBlockProperty = DependencyProperty.Register("CurTextBlock", typeof(JBCTextBlock), typeof(JBCCard));
        public static readonly DependencyProperty CurFrameProperty = DependencyProperty.Register("CurFrame", typeof(JBCFrame), typeof(JBCCard));

        /// <summary>
        /// Undo/redo history used by ArrangeText, the picture methods and Load, and Load replaces
        /// it with an empty one. Like the other wrappers, this setter raises PropertyChanged, but a
        /// change made through SetValue or a binding bypasses the wrapper and raises only the
        /// dependency property change.
        /// </summary>
        public UnDoRedo UnDo
        {
            get { return (UnDoRedo)GetValue(UnDoProperty); }
            set
            {
                SetValue(UnDoProperty, value);
                NotifyPropertyChanged("UnDo");
            }
        }
        public int CurBg
        {
            get { return (int)GetValue(CurBgProperty); }
            set
            {
                SetValue(CurBgProperty, value);
                NotifyPropertyChanged("CurBg");
            }
        }
        public int CurTextLayout
        {
            get { return (int)GetValue(CurTextLayoutProperty); }
            set
            {
                SetValue(CurTextLayoutProperty, value);
                NotifyPropertyChanged("CurTextLayout");
            }
        }
        public int PrevTextLayout
        {
            get { return (int)GetValue(PrevTextLayoutProperty); }
            set
            {
                SetValue(PrevTextLayoutProperty, value);
                NotifyPropertyChanged("PrevTextLayout");
            }
        }
        /// <summary>
        /// Background object, created in the constructor after the blocks. CurBgChangedCallback,
        /// Clear, Save and Load all go through it.
        /// </summary>
        public JBCBg Bg
        {
            get { return (JBCBg)GetValue(BgProperty); }
            set
            {
                SetValue(BgProperty, value);
                NotifyPropertyChanged("Bg");
            }
        }
        /// <summary>
        /// Current photo. It is null before any photo is added or loaded, and it can be non-null
        /// while hidden with Exists false.
        /// </summary>
        public JBCPicture Photo
        {
            get { return (JBCPicture)GetValue(PhotoProperty); }
            set
            {
                SetValue(PhotoProperty, value);
                NotifyPropertyChanged("Photo");
            }
        }
        public JBCPicture Logo
        {
            get { return (JBCPicture)GetValue(LogoProperty); }
            set
            {
                SetValue(LogoProperty, value);
                NotifyPropertyChanged("Logo");
            }
        }

        /// <summary>
        /// Selected block. ArrangeText moves the selection to a block the new layout still uses.
        /// </summary>
        public JBCTextBlock CurTextBlock
        {
            get { return (JBCTextBlock)GetValue(CurTextBlockProperty); }
            set
            {
                SetValue(CurTextBlockProperty, value);
                NotifyPropertyChanged("CurTextBlock");
            }
        }
        public JBCFrame CurFrame
        {
            get { return (JBCFrame)GetValue(CurFrameProperty); }
            set
            {
                SetValue(CurFrameProperty, value);
                NotifyPropertyChanged("CurFrame");
            }
        }

        /// <summary>
        /// The initializer's canvas is replaced in the constructor by the caller's. That canvas is
        /// the surface passed to every block, frame, picture and the background.
        /// </summary>
        Canvas drawSurface = new Canvas();
        /// <summary>
        /// Builds the five block/frame pairs on the given canvas, then the background, the starting
        /// text and the layout-0 placement. With blank true, the blocks and background are created
        /// blank and CurBg becomes 0, which runs CurBgChangedCallback.
        /// </summary>
        public JBCCard(Canvas drawSurface, ImagePool images, bool blank = false)
        {
            version = 1;
            this.drawSurface = drawSurface;
            this.images = images;

            text = new JBCTextBlock[N_FIELDS];
            frame = new JBCFrame[N_FIELDS];
            info = new UserInfo();

            // Each frame is created around its block, and its Angle, TextPosX and TextPosY are
            // bound by name to the same properties on that block, so moving or rotating a block
            // carries its frame along.
            for (int i = 0; i != N_FIELDS; i++)
            {
                text[i] = new JBCTextBlock(drawSurface, this, blank);
                text[i].Id = i;
                frame[i] = new JBCFrame(drawSurface, text[i]);
                frame[i].Id = i;

                Binding b1 = new Binding("Angle"); b1.Source = text[i];
                BindingOperations.SetBinding(frame[i], JBCFrame.AngleProperty, b1);

                Binding b2 = new Binding("TextPosX"); b2.Source = text[i];
                BindingOperations.SetBinding(frame[i], JBCFrame.TextPosXProperty, b2);

                Binding b3 = new Binding("TextPosY"); b3.Source = text[i];
                BindingOperations.SetBinding(frame[i], JBCFrame.TextPosYProperty, b3);
            }
            // Block 0 and its frame start selected, which ArrangeText relies on when it reads
            // CurTextBlock.Id.
            CurTextBlock = text[0]; CurFrame = frame[0];
            // The history exists before any later step that might record an undo entry.
            UnDo = new UnDoRedo();

            Bg = new JBCBg(drawSurface, images, this, blank);
            if (blank) CurBg = 0;

            // CurTextLayout is still at its default 0 here, so ArrangeText uses the case 0
            // placement. The starting texts are then kept as StoredText.
            SetTextStartingValues();
            ArrangeText();

            BackupTextBlocksInfo();
        }

        /// <summary>
        /// Empties every block, every frame and the background, then marks the photo and logo as
        /// gone. Those two deletions go into the current undo history.
        /// </summary>
        public void Clear()
        {
            for (int i = 0; i != N_FIELDS; i++)
            {
                text[i].Clear();
                frame[i].Clear();
            }
            Bg.Clear();
            DeletePhoto();
            DeleteLogo();
        }

        /// <summary>
        /// Fills the blocks from the UserInfo placeholders: block 0 gets the company in bold at
        /// size 36, 1 name and title, 2 email and site, 3 the four address lines, 4 the two phones.
        /// </summary>
        void SetTextStartingValues()
        {
            text[0].FntSz = 36; text[0].FntStyle = TextStyle.Bold;
            text[0].Text = info.cName;
            text[1].Text = info.name + "\n" + info.title;
            text[2].Text = info.email + "\n" + info.site;
            text[3].Text = info.addr1 + "\n" + info.addr2 + "\n" + info.city + "\n" + info.zip;
            text[4].Text = info.phone1 + "\n" + info.phone2;

            text[0].TextAlignment = text[1].TextAlignment = text[3].TextAlignment = System.Windows.TextAlignment.Left;
            text[2].TextAlignment = text[4].TextAlignment = System.Windows.TextAlignment.Right;
        }

        /// <summary>
        /// Places the blocks for layouts 0 to 9 using the canvas size, a 50-unit margin and each
        /// block's ActualSz. Right-aligned blocks get X = width - (block width + 50): width 1050
        /// and block width 300 give 700, leaving 50 to the right edge. Bottom blocks use the same
        /// rule on height.
        /// </summary>
        internal void ArrangeText()
        {
            double height = drawSurface.Height;
            double width = drawSurface.Width;
            // Layout 10 keeps the user-placed positions, angles and alignments as they are.
            if (CurTextLayout == 10) return; // easy text layout
            // force angle to 0 for all, put it right later if needed
            for (int i = 0; i != N_FIELDS; i++)
                text[i].Angle = 0;
            // The angles were reset above, so only case 8 rotates anything. Cases 1, 4, 5 and 8
            // place only blocks 0 to 2, and case 7 only 0 to 3, matching the blocks
            // AdjustText2LayoutN fills for them. Unplaced blocks keep their last position.
            switch (CurTextLayout)
            {
                case 0:
                    text[0].TextAlignment = text[1].TextAlignment = text[3].TextAlignment = TextAlignment.Left;
                    text[2].TextAlignment = text[4].TextAlignment = TextAlignment.Right;
                    text[0].TextPosX = 50f; text[0].TextPosY = 50f;
                    text[1].TextPosX = 50f; text[1].TextPosY = 210f;
                    text[2].TextPosX = width - (text[2].ActualSz.Width + 50f); text[2].TextPosY = 50f;
                    text[3].TextPosX = 50f; text[3].TextPosY = height - (text[3].ActualSz.Height + 50f);
                    text[4].TextPosX = width - (text[4].ActualSz.Width + 50f); text[4].TextPosY = height - (text[4].ActualSz.Height + 50f);
                    break;
                case 1:
                    for (int i = 0; i != N_FIELDS; i++)
                        text[i].TextAlignment = TextAlignment.Left;
                    text[0].TextPosX = 50f; text[0].TextPosY = 50f;
                    text[1].TextPosX = 50f; text[1].TextPosY = 140f;
                    text[2].TextPosX = 50f; text[2].TextPosY = height - (text[2].ActualSz.Height + 50f);
                    break;
                case 2:
                    for (int i = 0; i != 3; i++)
                        text[i].TextAlignment = TextAlignment.Center;
                    text[3].TextAlignment = TextAlignment.Left;
                    text[4].TextAlignment = TextAlignment.Right;
                    // Centred blocks get X = (width - block width) / 2, so width 1050 and block
                    // width 450 give 300.
                    text[0].TextPosX = (width - text[0].ActualSz.Width) / 2f; text[0].TextPosY = 50f;
                    text[1].TextPosX = (width - text[1].ActualSz.Width) / 2f; text[1].TextPosY = 110f;
                    text[2].TextPosX = (width - text[2].ActualSz.Width) / 2f; text[2].TextPosY = 210f;
                    text[3].TextPosX = 50f; text[3].TextPosY = height - (text[3].ActualSz.Height + 50f);
                    text[4].TextPosX = width - (text[4].ActualSz.Width + 50f); text[4].TextPosY = height - (text[4].ActualSz.Height + 50f);
                    break;
                case 3:
                    for (int i = 0; i != 4; i++)
                        text[i].TextAlignment = TextAlignment.Left;
                    text[4].TextAlignment = TextAlignment.Right;
                    text[0].TextPosX = 50f; text[0].TextPosY = 50f;
                    text[1].TextPosX = 50f; text[1].TextPosY = 110f;
                    text[2].TextPosX = 50f; text[2].TextPosY = 210f;
                    text[3].TextPosX = 50f; text[3].TextPosY = height - (text[3].ActualSz.Height + 50f);
                    text[4].TextPosX = width - (text[4].ActualSz.Width + 50f); text[4].TextPosY = height - (text[4].ActualSz.Height + 50f);
                    break;
                case 4:
                    for (int i = 0; i != N_FIELDS; i++)
                        text[i].TextAlignment = TextAlignment.Right;
                    text[0].TextPosX = width - (text[0].ActualSz.Width + 50f); text[0].TextPosY = 50f;
                    text[1].TextPosX = width - (text[1].ActualSz.Width + 50f); text[1].TextPosY = 140f;
                    text[2].TextPosX = width - (text[2].ActualSz.Width + 50f); text[2].TextPosY = height - (text[2].ActualSz.Height + 50f);
                    break;
                case 5:
                    for (int i = 0; i != N_FIELDS; i++)
                        text[i].TextAlignment = TextAlignment.Center;
                    text[0].TextPosX = (width - text[0].ActualSz.Width) / 2f; text[0].TextPosY = 50f;
                    text[1].TextPosX = (width - text[1].ActualSz.Width) / 2f; text[1].TextPosY = 140f;
                    text[2].TextPosX = (width - text[2].ActualSz.Width) / 2f; text[2].TextPosY = height - (text[2].ActualSz.Height + 50f);
                    break;
                case 6:
                    text[0].TextAlignment = TextAlignment.Center;
                    text[1].TextAlignment = text[3].TextAlignment = TextAlignment.Left;
                    text[2].TextAlignment = text[4].TextAlignment = TextAlignment.Right;
                    text[0].TextPosX = (width - text[0].ActualSz.Width) / 2f; text[0].TextPosY = 210f;
                    text[1].TextPosX = 50f; text[1].TextPosY = 50f;
                    text[2].TextPosX = width - (text[2].ActualSz.Width + 50f); text[2].TextPosY = 50f;
                    text[3].TextPosX = 50f; text[3].TextPosY = height - (text[3].ActualSz.Height + 50f);
                    text[4].TextPosX = width - (text[4].ActualSz.Width + 50f); text[4].TextPosY = height - (text[4].ActualSz.Height + 50f);
                    break;
                case 7:
                    for (int i = 0; i != N_FIELDS; i++)
                        text[i].TextAlignment = TextAlignment.Center;
                    text[0].TextPosX = (width - text[0].ActualSz.Width) / 2f; text[0].TextPosY = 50f;
                    text[1].TextPosX = (width - text[1].ActualSz.Width) / 2f; text[1].TextPosY = 110f;
                    text[2].TextPosX = (width - text[2].ActualSz.Width) / 2f; text[2].TextPosY = 210f;
                    text[3].TextPosX = (width - text[3].ActualSz.Width) / 2f; text[3].TextPosY = height - (text[3].ActualSz.Height + 50f);
                    break;
                case 8:
                    // Block 0 is turned a quarter turn. Its X is -(block width)/2 + 100, so a
                    // 400-wide block gets -100, and its Y is half the canvas height.
                    text[0].Angle = -90f;
                    for (int i = 1; i != N_FIELDS; i++)
                        text[i].TextAlignment = TextAlignment.Right;
                    text[0].TextPosX = -(text[0].ActualSz.Width) / 2f + 100f; text[0].TextPosY = height / 2f;
                    text[1].TextPosX = width - (text[1].ActualSz.Width + 50f); text[1].TextPosY = 90f;
                    text[2].TextPosX = width - (text[2].ActualSz.Width + 50f); text[2].TextPosY = height - (text[2].ActualSz.Height + 50f);
                    text[0].TextAlignment = TextAlignment.Center;
                    break;
                case 9:
                    text[0].TextAlignment = text[1].TextAlignment = text[3].TextAlignment = TextAlignment.Left;
                    text[2].TextAlignment = text[4].TextAlignment = TextAlignment.Right;
                    text[0].TextPosX = 50f; text[0].TextPosY = 110f;
                    text[1].TextPosX = 50f; text[1].TextPosY = 210f;
                    text[2].TextPosX = width - (text[2].ActualSz.Width + 50f); text[2].TextPosY = 110f;
                    text[3].TextPosX = 50f; text[3].TextPosY = height - (text[3].ActualSz.Height + 50f);
                    text[4].TextPosX = width - (text[4].ActualSz.Width + 50f); text[4].TextPosY = height - (text[4].ActualSz.Height + 50f);
                    break;
            }
            // select new curtextblock if curtextblock is not in layout and if it's a left or right column
            if ((CurTextLayout == 1) || (CurTextLayout == 4) || (CurTextLayout == 5) || (CurTextLayout == 8))
            {
                // The layouts above use only blocks 0 to 2, so a selection on block 3 or 4 moves
                // to block 2. The switch is recorded as an undo step before the change is made.
                if (CurTextBlock.Id > 2)
                {
                    UnDo.InsertInUnDoRedoForChangeCurTextBlock(text[2], CurTextBlock, frame[2], CurFrame, this);
                    CurTextBlock = text[2];
                    CurFrame = frame[2];
                }
            }
            // Layout 7 has no block 4, so a selection there moves to block 3 the same way.
            if (((CurTextLayout == 7) && (CurTextBlock.Id > 3)))
            {
                UnDo.InsertInUnDoRedoForChangeCurTextBlock(text[3], CurTextBlock, frame[3], CurFrame, this);
                CurTextBlock = text[3];
                CurFrame = frame[3];
            }
            // Asks the canvas to redraw with the new positions.
            drawSurface.InvalidateVisual();
        }

        /// <summary>
        /// Sets the block texts from UserInfo for the layout. With skip true, layout 10 is left
        /// alone. With skip false, it infers a layout from which blocks are empty, checked before
        /// any text is overwritten: an empty block 3 gives 1, an empty block 4 with a filled block
        /// 3 gives 7, and otherwise it stays 10 and the default five-way split applies.
        /// </summary>
        void AdjustText2LayoutN(bool skip=true)
        {
            int layout = CurTextLayout;
            if ((CurTextLayout == 10) && skip) return; // easy text layout
            if (CurTextLayout == 10)
            {
                if (string.IsNullOrEmpty(text[3].Text))
                    layout = 1;
                if ((string.IsNullOrEmpty(text[4].Text)) && (!string.IsNullOrEmpty(text[3].Text)))
                    layout = 7;
            }
            // The default split is written first, and the cases below override it for layouts with
            // fewer blocks.
            text[0].Text = info.cName;
            text[1].Text = info.name + "\n" + info.title;
            text[2].Text = info.email + "\n" + info.site;
            text[3].Text = info.addr1 + "\n" + info.addr2 + "\n" + info.city + "\n" + info.zip;
            text[4].Text = info.phone1 + "\n" + info.phone2;
            // Layouts 1, 4, 5 and 8 stack everything after the company and name into block 2,
            // eight lines in all. Blocks 3 and 4 are emptied and their frames hidden.
            switch (layout)
            {
                case 1:
                case 4:
                case 5:
                case 8:
                    text[2].Text = info.email + "\n" + info.site + "\n" +
                        info.addr1 + "\n" + info.addr2 + "\n" +
                        info.city + "\n" + info.zip + "\n" +
                        info.phone1 + "\n" + info.phone2;
                    text[3].Text = ""; text[4].Text = "";
                    frame[3].Pos = JBCCard.FramePos.None;
                    frame[4].Pos = JBCCard.FramePos.None;
                    break;
            }
            // Layout 7 puts the address on one line and both phones on a second line in block 3,
            // parts joined by spaces, then empties block 4 and hides its frame.
            if (layout == 7)
            {
                text[3].Text = info.addr1 + " " + info.addr2 + " " + info.city + " " + info.zip + "\n" +
                   info.phone1 + " " + info.phone2;
                text[4].Text = "";
                frame[4].Pos = JBCCard.FramePos.None;
            }
        }

        /// <summary>
        /// Selects block i without an undo entry and without changing CurFrame. SelectTextFrame is
        /// the matching call for the frame.
        /// </summary>
        public void SelectTextBlock(int i)
        {
            if ((i >= 0) && (i != N_FIELDS)) CurTextBlock = text[i];
        }
        public void SelectTextFrame(int i)
        {
            if ((i >= 0) && (i != N_FIELDS)) CurFrame = frame[i];
        }
        /// <summary>
        /// Copies each block's Text into its StoredText. The layout callback calls this before
        /// refilling the blocks.
        /// </summary>
        public void BackupTextBlocksInfo()
        {
            for (int i = 0; i != N_FIELDS; i++)
            {
                text[i].StoredText = text[i].Text;
            }
        }
        /// <summary>
        /// Writes values[0] to values[4] back into the blocks, so values needs at least N_FIELDS
        /// entries or the indexing throws. StoredText is not touched.
        /// </summary>
        public void RestoreTextBlocksInfo(string[] values)
        {
            for (int i = 0; i != N_FIELDS; i++)
            {
                text[i].Text = values[i];
            }
        }
        /// <summary>
        /// Replaces the photo with one built from src and fName in the custom photo folder. On
        /// success, any old photo is marked as gone and a swap is recorded; with no old photo, only
        /// the new one's appearance is recorded.
        /// </summary>
        public void AddPhoto(string src, string fName)
        {
            bPhoto = Photo;
            Photo = new JBCPicture(drawSurface, src, fName, @"customphotos\", this);
            // A picture that failed to import leaves the card and the history as they were.
            if (!Photo.Exists)
            {
                Photo = bPhoto;
                return;
            }
            if (bPhoto != null)
            {
                bPhoto.Exists = false;
                UnDo.InsertInUnDoRedoForChangePhoto(Photo, bPhoto, this);
            }
            else
            {
                UnDo.InsertInUnDoRedoForChangePictureExists(true, false, Photo);
            }
        }
        /// <summary>
        /// Hides the photo instead of dropping it. The undo entry is recorded with the current
        /// picture, then Exists is cleared, and Photo keeps the object that entry refers to. Save
        /// writes a photo only while Exists is true.
        /// </summary>
        public void DeletePhoto()
        {
            if (Photo != null)
            {
                UnDo.InsertInUnDoRedoForChangePictureExists(false, true, Photo);
                Photo.Exists = false;
            }
        }
        /// <summary>
        /// Same steps as AddPhoto, applied to the logo with the custom logo folder and the logo
        /// undo entries.
        /// </summary>
        public void AddLogo(string src, string fName)
        {
            bLogo = Logo;
            Logo = new JBCPicture(drawSurface, src, fName, @"customlogos\", this);
            // A picture that failed to import leaves the card and the history as they were.
            if (!Logo.Exists)
            {
                Logo = bLogo;
                return;
            }
            if (bLogo != null)
            {
                bLogo.Exists = false;
                UnDo.InsertInUnDoRedoForChangeLogo(Logo, bLogo, this);
            }
            else
            {
                UnDo.InsertInUnDoRedoForChangePictureExists(true, false, Logo);
            }
        }
        /// <summary>
        /// Same steps as DeletePhoto, applied to the logo.
        /// </summary>
        public void DeleteLogo()
        {
            if (Logo != null)
            {
                UnDo.InsertInUnDoRedoForChangePictureExists(false, true, Logo);
                Logo.Exists = false;
            }
        }
        /// <summary>
        /// Reads a card written by Save, or an older stream that LoadOld converts. The current
        /// pictures are hidden first and the history is then replaced, so those deletions don't
        /// appear in the new history. File.Open runs outside the try, so a missing or locked file
        /// throws to the caller instead of showing a message.
        /// </summary>
        public void Load(string fName)
        {
            DeletePhoto();
            DeleteLogo();
            // just to make sure...
            UnDo = new UnDoRedo();
            bool thereIsSomething;
            using (BinaryReader reader = new BinaryReader(File.Open(fName, FileMode.Open, FileAccess.Read)))
            {
                try
                {
                    // The first four bytes are read as an int to detect the older format. For any
                    // other value the stream is rewound and the same bytes are read again as the
                    // start of a double.
                    version = reader.ReadInt32();
                    if (version == 2) // v4
                    {
                        System.Windows.Forms.MessageBox.Show("The project you are trying to import was created in Juicy Business Cards 1.71 or below. Imported project may differ.", "Deprecated", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        LoadOld(reader);
                    }
                    else
                    {
                        reader.BaseStream.Seek(0, SeekOrigin.Begin);
                        version = reader.ReadDouble();

                        // Only version 1 is accepted. Returning here leaves the pictures hidden
                        // and the history empty, and the using block still closes the file.
                        if (version != 1.0f)
                        {
                            System.Windows.Forms.MessageBox.Show("Unable to load file, version not supported");
                            return;
                        }
                        // The layout is read before the blocks so that the callback it may
                        // trigger, which refills and rearranges the blocks, runs before the saved
                        // block data overwrites them.
                        this.CurTextLayout = reader.ReadInt32();

                        // Blocks and frames are interleaved, block i then frame i, matching Save.
                        for (int i = 0; i != N_FIELDS; i++)
                        {
                            text[i].Load(reader);
                            frame[i].Load(reader);
                        }
                        Bg.Load(reader);
                        // A boolean precedes each picture. When it is false, no picture data
                        // follows and the previously hidden picture stays as it is.
                        thereIsSomething = reader.ReadBoolean();
                        if (thereIsSomething)
                        {
                            Photo = new JBCPicture(drawSurface, @"customphotos\", this);
                            Photo.Load(reader);
                        }
                        thereIsSomething = reader.ReadBoolean();
                        if (thereIsSomething)
                        {
                            Logo = new JBCPicture(drawSurface, @"customlogos\", this);
                            Logo.Load(reader);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any read error, including running off the end of a short file, is shown in a
                    // message box. The card keeps whatever was read before the failure.
                    System.Windows.Forms.MessageBox.Show("Error: " + e);
                }
            }
        }

        /// <summary>
        /// Writes the version, the layout, the five block/frame pairs, the background, then a flag
        /// and data for the photo and for the logo, in the order Load reads them. FileMode.Create
        /// truncates an existing file, and a hidden picture is written as a false flag.
        /// </summary>
        public void Save(string fName)
        {
            using (BinaryWriter writer = new BinaryWriter(File.Open(fName, FileMode.Create)))
            {
                try
                {
                    writer.Write(version);
                    writer.Write(CurTextLayout);

                    for (int i = 0; i != N_FIELDS; i++)
                    {
                        text[i].Save(writer);
                        frame[i].Save(writer);
                    }

                    Bg.Save(writer);

                    if ((Photo != null) && Photo.Exists)
                    {
                        writer.Write(true);
                        Photo.Save(writer);
                    }
                    else
                    {
                        writer.Write(false);
                    }

                    if ((Logo != null) && Logo.Exists)
                    {
                        writer.Write(true);
                        Logo.Save(writer);
                    }
                    else
                    {
                        writer.Write(false);
                    }
                }
                catch (Exception e)
                {
                    // Write errors are shown in a message box, and the partly written file is left
                    // as it is.
                    System.Windows.Forms.MessageBox.Show("Error: " + e);
                }
            }
        }

        /// <summary>
        /// Converts the older stream layout into the current objects; Load calls it after reading
        /// the leading int. Per-block style records come first, then the text lines for each block,
        /// then the background settings and finally the layout code.
        /// </summary>
        internal void LoadOld(BinaryReader reader)
        {
            // Load CardObject
            int c;
            c = 5; // which card? EMB and PC are the same
            for (int i = 0; i != c; i++)
            {
                // An int at the start of each block record is read and skipped.
                reader.ReadInt32();
                // fnt size
                text[i].FntSz = System.Convert.ToInt32(reader.ReadString()); // from string
                // fnt name
                string f = reader.ReadString();
                // A font name ending in " Narrow" or " Black" loses that suffix. The font size
                // before it is parsed from a string, and a non-numeric value throws
                // FormatException, which Load's catch reports.
                f = f.Replace(" Narrow", string.Empty);
                f = f.Replace(" Black", string.Empty);
                text[i].FntName = f;
                // fnt style
                string s = reader.ReadString();
                // "Regular" and any unknown name leave the block's current style, which
                // SetTextStartingValues makes Bold for block 0.
                switch (s)
                {
                    case "Regular":
                        break;
                    case "Bold":
                        text[i].FntStyle = TextStyle.Bold;
                        break;
                    case "Italic":
                        text[i].FntStyle = TextStyle.Italic;
                        break;
                    case "Bold Italic":
                        text[i].FntStyle = TextStyle.BoldItalic;
                        break;
                }
                //clr bkg
                HLSRGB clrBkg = new HLSRGB(); // bkg clr
                // the 1.5 is just an arbitrary number that seems to be fine for conversion
                clrBkg.Hue = reader.ReadSingle() * 1.5f;
                // Saturation and luminance are divided by 240, so a stored 120 becomes 0.5.
                clrBkg.Saturation = reader.ReadSingle() / 240.0f;
                clrBkg.Luminance = reader.ReadSingle() / 240.0f;
                HLSRGB clrBtn = new HLSRGB(); // btn clr
                clrBtn.Hue = reader.ReadSingle() * 1.5f;
                clrBtn.Saturation = reader.ReadSingle() / 240.0f;
                clrBtn.Luminance = reader.ReadSingle() / 240.0f;
                // The button colour is converted now. The background colour waits for the
                // luminance read further down, which replaces the scaled value and is used as
                // stored.
                clrBtn.ToRGB();
                // frame pos
                frame[i].Pos = (JBCCard.FramePos)reader.ReadInt32();
                // frame sz
                frame[i].Sz = reader.ReadInt32();
                // opacity bkg
                float opacityBkg = reader.ReadSingle();
                // opacity btn
                float opacityBtn = reader.ReadSingle();
                // luminance
                clrBkg.Luminance = reader.ReadSingle();
                clrBkg.ToRGB();
                // Alpha is (1 - opacity) * 255, so a stored opacity of 0.25 gives 191. The frame
                // takes the button colour and the block takes the background colour.
                frame[i].Clr = System.Windows.Media.Color.FromArgb((byte)((1f - opacityBtn) * 255f), clrBtn.Red, clrBtn.Green, clrBtn.Blue);
                text[i].Clr = System.Windows.Media.Color.FromArgb((byte)((1f - opacityBkg) * 255f), clrBkg.Red, clrBkg.Green, clrBkg.Blue);
            }
            // An int between the two sections is read and skipped.
            reader.ReadInt32();
            // Load TextObject
                c = 5;
            for (int i = 0; i != c; i++)
            {
                // Each block's text is rebuilt from its stored lines joined by newlines, so lines
                // "A" and "B" give "A\nB". TrimEnd drops every trailing newline, so empty final
                // lines are lost. The local array named info hides the UserInfo field, which is
                // not changed here.
                text[i].Text = "";
                //numOfLines
                int numOfLines = reader.ReadInt32();
                string[] info = new string[numOfLines];
                // info
                for (int j = 0; j != numOfLines; j++)
                {
                    info[j] = reader.ReadString();
                    text[i].Text += info[j] + "\n";
                }
                text[i].Text = text[i].Text.TrimEnd('\n');
            }
            //numOfLines
            reader.ReadInt32();
            //charsCompany
            reader.ReadInt32();
            // to adjust to v1 state
            // shift
            Bg.Shift = reader.ReadSingle();
            // scale
            Bg.Scale = reader.ReadSingle();
            // luminanceCustom
            float luminanceCustom = reader.ReadSingle();
            // angle
            int angle = reader.ReadInt32();
            // Built with the same conversion as the block colours, except that the stored
            // luminance is then replaced by luminanceCustom as read.
            HLSRGB bg = new HLSRGB();
            bg.Hue = reader.ReadSingle() * 1.5f;
            bg.Saturation = reader.ReadSingle() / 240.0f;
            bg.Luminance = reader.ReadSingle() / 240.0f;
            bg.Luminance = luminanceCustom;
            bg.ToRGB();
            // angle stuff
            // Angle codes other than 0 to 3 leave Bg.Angle unchanged.
            switch (angle)
            {
                case 0:
                    Bg.Angle = 180;
                    break;
                case 1:
                    Bg.Angle = 270;
                    break;
                case 2:
                    Bg.Angle = 0;
                    break;
                case 3:
                    Bg.Angle = 90;
                    break;
            }
            //  background clr (not anymore used)
            Bg.Clr = Color.FromRgb(bg.Red, bg.Green, bg.Blue);

            // bg image bkg
            // The name is a fixed 20-character field padded with NULs. CurBg is the 1-based image
            // index, and a name that matches nothing leaves CurBg unchanged.
            char[] _img = reader.ReadChars(20);
            string img = new string(_img);
            img = img.Replace("\0", string.Empty);
            // Searches the pool by name in order, and the first match wins.
            for (int j = 0; j != images.bgImages.Count; j++)
            {
                if (img == images.bgImages[j].imageNm)
                {
                    CurBg = j + 1;
                    break;
                }
            }
            // render index
            c = reader.ReadInt32();
            // opacity
            float opacity = reader.ReadSingle();
            // hue shift
            float hueCustom = reader.ReadSingle();
            // saturation
            float satCustom = reader.ReadSingle();
            // luminance
            float lumCustom = reader.ReadSingle();
            // The hue offset is a fraction of a full turn, so 0.25 adds 90 to the current Bg.Hue.
            // Saturation is satCustom + 1 capped at 1, so -0.3 gives 0.7 and 0.2 gives 1. L is
            // lumCustom + 0.5, so 0 gives 0.5.
            Bg.Hue = Bg.Hue + hueCustom * 360f;
            Bg.Sat = ((satCustom + 1f > 1f) ? 1f : (satCustom + 1f));
            Bg.L = lumCustom + 0.5;
            // Maps the old render index to a layout number, and codes outside 0 to 9 leave
            // CurTextLayout unchanged. Assigning a different value runs
            // CurTextLayoutChangedCallback, which stores the loaded texts in StoredText, refills
            // the blocks from UserInfo and rearranges them.
            switch (c)
            {
                    // left
                case 0:
                    CurTextLayout = 0;
                    break;
                case 1:
                    CurTextLayout = 9;
                    break;
                case 2:
                    CurTextLayout = 1;
                    break;
                case 3:
                    CurTextLayout = 4;
                    break;
                case 4:
                    CurTextLayout = 7;
                    break;
                case 5:
                    CurTextLayout = 3;
                    break;
                case 6:
                    CurTextLayout = 8;
                    break;
                case 7:
                    CurTextLayout = 2;
                    break;
                case 8:
                    CurTextLayout = 5;
                    break;
                case 9:
                    CurTextLayout = 6;
                    break;
            }
        }
        /// <summary>
        /// Copies only the version, the background index and the layout. On dest, a changed CurBg
        /// or CurTextLayout runs its callback, so dest's background image and block texts and
        /// positions update. Blocks, frames, pictures and history are not copied.
        /// </summary>
        internal void CopyTo(JBCCard dest)
        {
            dest.version = version;
            dest.CurBg = CurBg;
            dest.CurTextLayout = CurTextLayout;
        }

        /// <summary>
        /// Runs whenever CurTextLayout changes. It records the old value, stores the current texts,
        /// refills the blocks for the new layout with skip true, and arranges them last so
        /// placement works on the refilled blocks.
        /// </summary>
        private static void CurTextLayoutChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            JBCCard c = (JBCCard)dependencyObject;
            c.PrevTextLayout = (int)args.OldValue;
            c.BackupTextBlocksInfo();
            c.AdjustText2LayoutN();
            c.ArrangeText();
        }
        /// <summary>
        /// Reads the new value back through the CurBg wrapper rather than from args; both hold the
        /// new value when this runs.
        /// </summary>
        private static void CurBgChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            JBCCard c = (JBCCard)dependencyObject;
            // Bg must exist before CurBg changes, so the constructor sets CurBg only after Bg.
            c.Bg.CurImgIndex = c.CurBg;
        }

        /// <summary>
        /// Raises PropertyChanged with the given name; with no subscribers the event is null and
        /// nothing happens. The parameter name hides the UserInfo field inside this method.
        /// </summary>
        private void NotifyPropertyChanged(String info)
        {
            // let each property raise its own event
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
