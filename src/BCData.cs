/*
 * Holds every setting of a business card design as value-type structs: five text blocks with their
 * frames, plus background, photo and logo options. It also moves those settings between instances
 * and a binary file. The constructor fills placeholder text from a UserInfo instance along with
 * default fonts, positions and colours. CopyTo duplicates the design into another instance, while
 * Save and Load write and read the fields in one fixed sequence, so a field added to one must be
 * added at the same place in the other. Errors raised inside the read or write are shown in a
 * message box rather than thrown.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Forms;

namespace PrivaTra {
  public class BCData {
    /// <summary>
    /// Format version; Save writes it first, and Load stops reading unless the stored value is 1.
    /// </summary>
    internal int vn = 1;

    public int curTextLayout = 1;

    public TextOptions[] text = new TextOptions[5]; // text[0] = Company Name
                                                    //         = 1 = Name + Title
                                                    //         = 2 = Email + web site
                                                    //         = 3 = Address
                                                    //         = 4 = phone nos.

    public FrameOptions[] frame = new FrameOptions[5];

    /// <summary>
    /// The option sets are structs, so assigning them, as CopyTo does, copies their fields rather
    /// than sharing one object.
    /// </summary>
    public BgOptions bg = default(BgOptions);
    public PhotoOptions photo = default(PhotoOptions);
    public LogoOptions logo = default(LogoOptions);

    /// <summary>
    /// Supplies the placeholder strings the constructor joins into the five text entries; CopyTo
    /// does not copy it and Save does not write it.
    /// </summary>
    internal UserInfo info = new UserInfo();

    /// <summary>
    /// Written to the file as a length-prefixed string right after the layout number.
    /// </summary>
    internal String   curBGName = "";

    /// <summary>
    /// Photo and logo scale start at 10, and every colour starts as opaque white (255 for alpha,
    /// red, green and blue).
    /// </summary>
    public BCData()
    {
      //
      // initialize bg
      bg.vn         = 1;
      bg.angle      = 0;
      bg.shift      = 0;
      bg.scale      = 0;
      bg.brightness = 0;
      bg.clr        = Color.FromArgb(255, 255, 255, 255);
      
      //
      // initialize photo
      photo.angle           = 0;
      photo.path            = "";
      photo.scale           = 10;
    
      //
      // initialize logo
      logo.angle = 0;
      logo.path = "";
      logo.scale = 10;

      //
      // initialize text
      for (int i = 0; i != 5; i++)
      {
        // Because TextOptions is a struct, text[i].field writes into the array element itself;
        // copying text[i] to a local first would change only the copy.
        text[i].vn                      = 1;
        text[i].fntName                 = "Arial";
        text[i].fntSz                   = 36;
        text[i].textPos                 = new Point(50, 50);
        text[i].fntStyle                = TextStyle.Regular;
        text[i].id                      = i;
        text[i].angle                   = 0;
        text[i].clr                     = Color.FromArgb(255, 255, 255, 255);

        frame[i].vn                     = 1;
        frame[i].id                     = i;
        frame[i].sz                     = 7;
        frame[i].pos                    = FramePos.None;
        frame[i].opacity                = 0.5;
        frame[i].clr                    = Color.FromArgb(255, 255, 255, 255);
      }

      // Multi-line entries join placeholders with "\n"; for example, entry 1 becomes "Name\nTitle"
      // and entry 3 holds four lines.
      text[0].text                      = info.cName;
      text[1].text                      = info.name + "\n" + info.title;
      text[2].text                      = info.email + "\n" + info.site;
      text[3].text                      = info.addr1 + "\n" + info.addr2 + "\n" + info.city + "\n" + info.zip;
      text[4].text                      = info.phone1 + "\n" + info.phone2;

      // Entries 2 to 4 share the point (50, 210), while entries 0 and 1 keep (50, 50) from the
      // loop.
      text[2].textPos                   = new Point(50, 210);
      text[3].textPos                   = new Point(50, 210);
      text[4].textPos                   = new Point(50 , 210);

      // Chained assignment: entries 0, 1 and 3 are left-aligned, and entries 2 and 4 are
      // right-aligned.
      text[0].textAlignment =
      text[1].textAlignment =
      text[3].textAlignment = TextAlignment.Left;
      text[2].textAlignment =
      text[4].textAlignment = TextAlignment.Right;
    }

    /// <summary>
    /// Copies the version, layout and background numbers, the template and background names, and
    /// all option structs by value; dest keeps its own arrays and its own info object.
    /// </summary>
    internal void CopyTo(BCData dest)
    {
      dest.vn = this.vn;

      dest.curBg = this.curBg;
      dest.curTextLayout = this.curTextLayout;
      
      dest.bg = this.bg;
      dest.photo = this.photo;
      dest.logo = this.logo;

      dest.tmplName = this.tmplName;

      dest.curBGName = this.curBGName;

      for (int i = 0; i != 5; i++)
      {
        dest.text[i] = this.text[i];
        dest.frame[i] = this.frame[i];
      }
    }

    /// <summary>
    /// Placeholder strings that the BCData constructor reads once to build the initial text
    /// entries.
    /// </summary>
    internal class UserInfo {
      internal String cName = "Company Name";
      internal String name = "Name";
      internal String title = "Title";
      internal String addr1 = "Address Line 1";
      internal String addr2 = "Address Line 2";
      internal String city = "City, State/Province";
      internal String zip = "Zip/Postal Code";
      internal String email = "Email Address";
      internal String site = "Website Address";
      internal String phone1 = "Phone: Number 1";
      internal String phone2 = "Phone: Number 2";
    }

    internal enum FramePos { None, Exact, Left, Right, Cardlong };

    /// <summary>
    /// Carried across by CopyTo but neither written by Save nor read by Load; the same holds for
    /// tmplName.
    /// </summary>
    public int curBg;
    public string tmplName;

    /// <summary>
    /// id is never saved, so after Load each entry keeps the id the constructor gave it, which
    /// equals its array index.
    /// </summary>
    public struct TextOptions  { internal int vn; public string fntName; public int fntSz; public TextStyle fntStyle; public string text; public Point textPos; public TextAlignment textAlignment; internal double angle; internal Color clr; internal int id; }
    public enum   TextStyle    { Regular, Bold, Italic, BoldItalic };

    public struct FrameOptions { internal int vn; internal int id; internal int sz; internal FramePos pos; internal double opacity; internal Color clr; }
    /// <summary>
    /// angle is nullable here and in PhotoOptions and LogoOptions; Save reads .Value, so each must
    /// hold a value or the write stops with an InvalidOperationException.
    /// </summary>
    public struct BgOptions    { internal int vn; internal double?  angle; internal double shift; internal double scale; internal  double brightness; internal  Color clr; internal  double hue; internal  double sat; internal  double l; }
    public struct PhotoOptions { internal int vn; internal string path; internal double? angle; internal double scale; internal Point pos; internal double trimLeft; internal double trimRight; internal double trimTop; internal double trimBottom; }
    public struct LogoOptions  { internal int vn; internal string path; internal double? angle; internal double scale; internal Point pos; }

    /// <summary>
    /// BinaryWriter stores ints as 4 bytes, doubles as 8, strings with a length prefix and colour
    /// channels as single bytes. For each text index it writes the text fields, then the frame
    /// fields. Load reads in exactly this order.
    /// </summary>
    internal void Save(string fName)
    {
      int txCount = 5;
      int i;
      // FileMode.Create truncates an existing file; a failure to open it happens outside the try
      // and reaches the caller.
      using (BinaryWriter bw = new BinaryWriter(File.Open(fName, FileMode.Create)))
      {
        try {
          bw.Write(vn);
          bw.Write(curTextLayout);
          bw.Write(curBGName);

          for (i = 0; i != txCount; i++)
          {
            bw.Write(text[i].vn);
            bw.Write(text[i].fntSz);
            bw.Write(text[i].fntName);
            bw.Write((int) text[i].fntStyle);
            bw.Write(text[i].text);
            bw.Write(text[i].textPos.X);
            bw.Write(text[i].textPos.Y);
            bw.Write((int) text[i].textAlignment);
            bw.Write(text[i].angle);
            bw.Write(text[i].clr.A);
            bw.Write(text[i].clr.R);
            bw.Write(text[i].clr.G);
            bw.Write(text[i].clr.B);

            bw.Write(frame[i].vn);
            bw.Write((int) frame[i].pos);
            bw.Write(frame[i].sz);
            bw.Write(frame[i].opacity);
            bw.Write(frame[i].clr.A);
            bw.Write(frame[i].clr.R);
            bw.Write(frame[i].clr.G);
            bw.Write(frame[i].clr.B);
          }

          bw.Write(bg.vn);
          // .Value throws if angle is null; the catch then shows the error, and the file keeps
          // only what was written so far.
          bw.Write(bg.angle.Value);
          bw.Write(bg.shift);
          bw.Write(bg.scale);
          bw.Write(bg.brightness);
          bw.Write(bg.hue);
          bw.Write(bg.sat);
          bw.Write(bg.l);
          bw.Write(bg.clr.A);
          bw.Write(bg.clr.R);
          bw.Write(bg.clr.G);
          bw.Write(bg.clr.B);

          bw.Write(photo.vn);
          bw.Write(photo.path);
          bw.Write(photo.angle.Value);
          bw.Write(photo.scale);
          bw.Write(photo.pos.X);
          bw.Write(photo.pos.Y);
          bw.Write(photo.trimLeft);
          // Trims are written left, top, bottom, right rather than in declaration order; Load uses
          // the same order.
          bw.Write(photo.trimTop);
          bw.Write(photo.trimBottom);
          bw.Write(photo.trimRight);

          bw.Write(logo.vn);
          bw.Write(logo.path);
          bw.Write(logo.angle.Value);
          bw.Write(logo.scale);
          bw.Write(logo.pos.X);
          bw.Write(logo.pos.Y);
        }
        catch (Exception ex) {
          // Fully qualified because both System.Windows and System.Windows.Forms define
          // MessageBox.
          System.Windows.Forms.MessageBox.Show("Error: " + ex);
        }
      }
    }

    /// <summary>
    /// Overwrites fields in place from a file written by Save; a failure partway leaves the fields
    /// read so far updated and the rest unchanged.
    /// </summary>
    internal void Load(string fName)
    {
      int txCount = 5;
      int i;
      // Opening happens outside the try, so a missing or locked file throws to the caller instead
      // of showing a message.
      using (BinaryReader br = new BinaryReader(File.Open(fName, FileMode.Open, FileAccess.Read)))
      {
        try {
          vn = br.ReadInt32();
          // On any other version only vn changes; every other field keeps its current value.
          if (vn != 1)
            return;

          curTextLayout = br.ReadInt32();
          curBGName = br.ReadString();

          for (i = 0; i != txCount; i++) {
            text[i].vn            = br.ReadInt32();
            text[i].fntSz         = br.ReadInt32();
            text[i].fntName       = br.ReadString();
            // Enum values are cast straight from the stored ints, matching the int casts in Save.
            text[i].fntStyle      = (TextStyle) br.ReadInt32();
            text[i].text          = br.ReadString();
            text[i].textPos.X     = br.ReadDouble();
            text[i].textPos.Y     = br.ReadDouble();
            text[i].textAlignment = (TextAlignment) br.ReadInt32();
            text[i].angle         = br.ReadDouble();
            // Color is a struct held in a field of an array element, so each channel is written
            // back in place.
            text[i].clr.A         = br.ReadByte();
            text[i].clr.R         = br.ReadByte();
            text[i].clr.G         = br.ReadByte();
            text[i].clr.B         = br.ReadByte();

            frame[i].vn           = br.ReadInt32();
            frame[i].pos          = (FramePos) br.ReadInt32();
            frame[i].sz           = br.ReadInt32();
            frame[i].opacity      = br.ReadDouble();
            frame[i].clr.A        = br.ReadByte();
            frame[i].clr.R        = br.ReadByte();
            frame[i].clr.G        = br.ReadByte();
            frame[i].clr.B        = br.ReadByte();
          }

          bg.vn         = br.ReadInt32();
          bg.angle      = br.ReadDouble();
          bg.shift      = br.ReadDouble();
          bg.scale      = br.ReadDouble();
          bg.brightness = br.ReadDouble();
          bg.hue        = br.ReadDouble();
          bg.sat        = br.ReadDouble();
          bg.l          = br.ReadDouble();
          bg.clr.A      = br.ReadByte();
          bg.clr.R      = br.ReadByte();
          bg.clr.G      = br.ReadByte();
          bg.clr.B      = br.ReadByte();

          photo.vn      = br.ReadInt32();
          photo.path    = br.ReadString();
          photo.angle   = br.ReadDouble();
          photo.scale   = br.ReadDouble();
          photo.pos.X   = br.ReadDouble();
          photo.pos.Y   = br.ReadDouble();
          photo.trimLeft = br.ReadDouble();
          photo.trimTop = br.ReadDouble();
          photo.trimBottom = br.ReadDouble();
          photo.trimRight = br.ReadDouble();

          logo.vn       = br.ReadInt32();
          logo.path     = br.ReadString();
          logo.angle    = br.ReadDouble();
          logo.scale    = br.ReadDouble();
          logo.pos.X    = br.ReadDouble();
          logo.pos.Y    = br.ReadDouble();
        }
        catch (Exception ex){
          System.Windows.Forms.MessageBox.Show("Error: " + ex);
        }
      }
    }
  }
}
