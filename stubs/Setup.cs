// Stand-in for a component's installer package: "/S /D=<folder>" installs by creating <folder>.
class Setup {
    static void Main(string[] args) {
        string baris = string.Join(" ", args);
        System.IO.Directory.CreateDirectory(baris.Substring(baris.IndexOf("/D=") + 3));
    }
}
