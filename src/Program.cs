/*
 * Either runs a headless check or shows the installer window. With --uji it calls Paket.CekSemua,
 * writes each component's name, status and embedded package size to uji-installer.txt in the temp
 * folder, and exits without opening a window. Otherwise it runs Jendela; with --foto it can first
 * reset statuses or set a demo mode, then saves a picture of the window after a delay and closes
 * it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace DalveVan {
    // Uji tanpa antarmuka (status setiap komponen -> uji-installer.txt, lalu keluar):
    //   Pritario.exe --uji   (tidak memasang apa pun, tidak meminta izin)

    static class Program {
        [STAThread]
        static void Main(string[] args) {
            if (args.Length > 0 && args[0] == "--uji") {
                // Hanya data dan salinan contoh, tanpa memasang apa pun, tanpa jendela.
                Paket.CekSemua();
                StringBuilder baris = new StringBuilder();
                Assembly asm = Assembly.GetExecutingAssembly();
                foreach (Komponen k in Paket.Daftar) {
                    using (Stream s = asm.GetManifestResourceStream(k.Resource)) {
                        // The size uses integer division by 1048576 (1 MiB), so a 5,500,000-byte
                        // resource reports 5 MB and anything under 1 MiB reports 0 MB.
                        baris.AppendLine(k.Nama + ": " + k.Status + ", paket "
                            + (s == null ? "TIDAK ADA" : (s.Length / 1048576) + " MB"));
                    }
                }
                File.WriteAllText(Path.Combine(Path.GetTempPath(), "uji-installer.txt"),
                    baris.ToString());
                return;
            }

            Application.EnableVisualStyles();
            Jendela jendela = new Jendela();

            // Uji manusia: Pritario.exe --foto [simpan.png [siap|selesai|sibuk]]
            // "siap" = semua komponen diganti ke Belum;
            // "selesai" dan "sibuk" = mode demo jendela.
            if (args.Length > 1 && args[0] == "--foto") {
                // Sets every component to Belum before the window starts running.
                if (args.Length > 2 && args[2] == "siap") foreach (Komponen k in Paket.Daftar) k.Status = Status.Belum;
                if (args.Length > 2 && args[2] == "selesai") jendela.Demo = "selesai";
                if (args.Length > 2 && args[2] == "sibuk") jendela.Demo = "sibuk";
                // This Windows Forms timer ticks on the UI thread, so the window can be drawn from
                // Tick, and starting it on Shown counts the 2200 ms from first display.
                System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
                t.Interval = 2200;
                t.Tick += delegate {
                    // Stopping first makes the capture happen once.
                    t.Stop();
                    using (Bitmap bmp = new Bitmap(jendela.Width, jendela.Height)) {
                        jendela.DrawToBitmap(bmp, new Rectangle(0, 0, jendela.Width, jendela.Height));
                        bmp.Save(args[1]);
                    }
                    jendela.Close();
                };
                jendela.Shown += delegate { t.Start(); };
            }

            Application.Run(jendela);
        }
    }

    delegate bool CekAda();

    enum Status { Cek, Terpasang, Belum, Antre, Memasang, Selesai, Gagal }
}
