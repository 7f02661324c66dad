// Plain stand-in for the CAD-to-SVL converter, which is outside code. It does no geometry: the
// .svl it writes holds the input's name, size and settings followed by the input's bytes, and the
// preview image beside it is blank.
// Usage: CadConverter.exe INPUT OUTPUT.svl SETTINGS_FILE
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace CadConverter
{
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 3 || !File.Exists(args[0]))
            {
                Console.Error.WriteLine("input file not found");
                return 1;
            }
            byte[] input = File.ReadAllBytes(args[0]);
            string header = "SVL\nsource: " + Path.GetFileName(args[0]) + "\nsize: " + input.Length + "\nsettings:\n" + File.ReadAllText(args[2]) + "\n";
            using (FileStream svl = File.Create(args[1]))
            {
                byte[] bytes = Encoding.UTF8.GetBytes(header);
                svl.Write(bytes, 0, bytes.Length);
                svl.Write(input, 0, input.Length);
            }
            using (Bitmap preview = new Bitmap(64, 64))
            using (FileStream png = File.Create(Path.ChangeExtension(args[1], ".png")))
            {
                preview.Save(png, ImageFormat.Png);
            }
            return 0;
        }
    }
}
