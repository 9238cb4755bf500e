/*
 * Describes the installable components and installs them one at a time. Each Komponen carries an
 * embedded resource name, installer arguments and a check that counts it as present when its
 * folder under Program Files exists. Pasang writes the resource to the temp folder, runs it with
 * elevation, waits for it to exit, then rechecks the folder to set Selesai or Gagal.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace DalveVan {
    class Komponen {
        public string Nama, Resource, Argumen;
        public CekAda Ada;
        public Status Status;
    }

    static class Paket {
        public static Komponen[] Daftar = { Buat("Pritario"), Buat("Pritario Data") };

        static Komponen Buat(string nama) {
            string folder = Path.Combine(Environment.GetEnvironmentVariable("ProgramFiles"), nama);
            Komponen k = new Komponen();
            k.Nama = nama;
            k.Resource = nama + " Setup.exe";
            k.Argumen = "/S /D=" + folder;
            // The delegate captures this component's own folder, so each check tests its own path.
            k.Ada = delegate { return Directory.Exists(folder); };
            return k;
        }

        public static void CekSemua() {
            foreach (Komponen k in Daftar) k.Status = k.Ada() ? Status.Terpasang : Status.Belum;
        }

        public static void Pasang(Komponen k) {
            k.Status = Status.Memasang;
            try {
                string file = Path.Combine(Path.GetTempPath(), k.Resource);
                using (Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream(k.Resource)) {
                    // A missing resource becomes an exception, which the catch below turns into
                    // Gagal.
                    if (s == null) throw new FileNotFoundException(k.Resource);
                    using (FileStream f = File.Create(file)) s.CopyTo(f);
                }
                ProcessStartInfo info = new ProcessStartInfo(file, k.Argumen);
                info.Verb = "runas";
                // WaitForExit blocks the calling thread until the installer ends.
                Process.Start(info).WaitForExit();
                // Success is judged by whether the folder exists, not by the exit code.
                k.Status = k.Ada() ? Status.Selesai : Status.Gagal;
            } catch (Exception) {
                k.Status = Status.Gagal;
            }
        }
    }
}
