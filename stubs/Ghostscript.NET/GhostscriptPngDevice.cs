// Stand-in for Ghostscript.NET, which no registry serves for this framework: only the members that PDF2ImageConversion uses, handing on to Debian's gs.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Ghostscript.NET
{
    /// <summary>
    /// Ghostscript.NET offers further PNG device types; this stub has only Png16m.
    /// </summary>
    public enum GhostscriptPngDeviceType
    {
        Png16m
    }

    public enum GhostscriptImageDeviceAlphaBits
    {
        V_1 = 1,
        V_2 = 2,
        V_4 = 4
    }

    public class GhostscriptImageDeviceResolution
    {
        public GhostscriptImageDeviceResolution(int x, int y)
        {
            X = x;
            Y = y;
        }

        public int X { get; private set; }
        public int Y { get; private set; }
    }

    public class GhostscriptPdfPages
    {
        public int FirstPage { get; set; }
        public int LastPage { get; set; }
    }

    /// <summary>
    /// renders the input files to a PNG image by running the gs command
    /// </summary>
    public class GhostscriptPngDevice
    {
        private readonly GhostscriptPngDeviceType deviceType;

        public GhostscriptPngDevice(GhostscriptPngDeviceType deviceType)
        {
            this.deviceType = deviceType;
            InputFiles = new List<string>();
            Pdf = new GhostscriptPdfPages();
        }

        public GhostscriptImageDeviceAlphaBits GraphicsAlphaBits { get; set; }
        public GhostscriptImageDeviceAlphaBits TextAlphaBits { get; set; }
        public GhostscriptImageDeviceResolution ResolutionXY { get; set; }
        public List<string> InputFiles { get; private set; }
        public GhostscriptPdfPages Pdf { get; private set; }
        public string PostScript { get; set; }
        public string OutputPath { get; set; }

        /// <summary>
        /// Unlike Ghostscript.NET, which drives the Ghostscript native library in-process, this
        /// stub starts the gs executable found on the PATH, quoting each argument, and throws
        /// InvalidOperationException with gs's error output on a nonzero exit.
        /// </summary>
        public void Process()
        {
            List<string> args = new List<string> { "-q", "-dSAFER", "-dBATCH", "-dNOPAUSE", "-sDEVICE=" + deviceType.ToString().ToLower() };
            if (GraphicsAlphaBits != 0) args.Add("-dGraphicsAlphaBits=" + (int)GraphicsAlphaBits);
            if (TextAlphaBits != 0) args.Add("-dTextAlphaBits=" + (int)TextAlphaBits);
            if (ResolutionXY != null) args.Add("-r" + ResolutionXY.X + "x" + ResolutionXY.Y);
            if (Pdf.FirstPage > 0) args.Add("-dFirstPage=" + Pdf.FirstPage);
            if (Pdf.LastPage > 0) args.Add("-dLastPage=" + Pdf.LastPage);
            args.Add("-sOutputFile=" + OutputPath);
            if (!string.IsNullOrEmpty(PostScript)) args.AddRange(new[] { "-c", PostScript, "-f" });
            foreach (string file in InputFiles) args.Add(file);
            ProcessStartInfo start = new ProcessStartInfo("gs", string.Join(" ", args.ConvertAll(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardError = true
            };
            using (System.Diagnostics.Process gs = System.Diagnostics.Process.Start(start))
            {
                string error = gs.StandardError.ReadToEnd();
                gs.WaitForExit();
                if (gs.ExitCode != 0)
                {
                    throw new InvalidOperationException("gs failed: " + error);
                }
            }
        }
    }
}
