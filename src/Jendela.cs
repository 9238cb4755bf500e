/*
 * Shows a window listing each component's install status and lets the user install the ones that
 * are missing or failed. The button marks eligible components as queued, then a background thread
 * installs each queued one in order. A 300 ms timer disables the button while anything is queued
 * or installing, and repaints the list so status changes made on that thread appear.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace DalveVan {
    class Jendela : Form {
        public string Demo;

        public Jendela() {
            Text = "Pritario";
            Paket.CekSemua();
            Button tombol = new Button();
            tombol.Text = "Pasang";
            tombol.Top = 60;
            tombol.Click += delegate {
                // Only Belum or Gagal become Antre, so installed components are skipped and failed
                // ones are retried.
                foreach (Komponen k in Paket.Daftar) if (k.Status == Status.Belum || k.Status == Status.Gagal) k.Status = Status.Antre;
                // Installing off the UI thread keeps the form painting while Pasang waits on each
                // installer.
                new Thread(delegate () {
                    foreach (Komponen k in Paket.Daftar) if (k.Status == Status.Antre) Paket.Pasang(k);
                }).Start();
            };
            Controls.Add(tombol);
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
            t.Interval = 300;
            t.Tick += delegate {
                bool sibuk = false;
                foreach (Komponen k in Paket.Daftar) if (k.Status == Status.Antre || k.Status == Status.Memasang) sibuk = true;
                tombol.Enabled = !sibuk;
                Invalidate();
            };
            t.Start();
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // A Demo value of "selesai" or "sibuk" overrides the statuses that CekSemua set in the
            // constructor.
            foreach (Komponen k in Paket.Daftar) {
                if (Demo == "selesai") k.Status = Status.Selesai;
                if (Demo == "sibuk") k.Status = k == Paket.Daftar[0] ? Status.Memasang : Status.Antre;
            }
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            int y = 10;
            foreach (Komponen k in Paket.Daftar) {
                // Rows are 20 pixels apart from y=10, so the second component is drawn at y=30.
                e.Graphics.DrawString(k.Nama + ": " + k.Status, Font, Brushes.Black, 10, y);
                y += 20;
            }
        }
    }
}
