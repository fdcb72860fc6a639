/*
 * Copies each file that matches a pattern anywhere under a source folder into the same relative
 * path under a destination folder, gzip-compressed; the arguments are source, destination and
 * pattern, in that order.
 */
using System.IO;
using System.IO.Compression;


namespace planet_wellalor_scene_compress
{
    class Program
    {
        static void Main(string[] args)
        {
            string source_folder = args[0];
            string dest_folder = args[1];
            string file_pattern = args[2];

            string[] files = Directory.GetFiles(source_folder, file_pattern, SearchOption.AllDirectories);
            
            foreach (string f in files)
            {
                FileInfo fi = new FileInfo(f);

                // The last character of the extension becomes 'Z', so src/a/b.txt goes to
                // dest/a/b.txZ.
                string dest_filename = Path.ChangeExtension(Path.Combine(dest_folder, Path.GetRelativePath(source_folder, f)), fi.Extension.Substring(0, fi.Extension.Length - 1) + 'Z');

                if (File.Exists(dest_filename))
                    File.Delete(dest_filename);
                Directory.CreateDirectory(Path.GetDirectoryName(dest_filename));
                using (FileStream fs = File.Create(dest_filename))
                {
                    // Disposing gz before fs writes the gzip trailer into the file before the file
                    // closes.
                    using (GZipStream gz = new GZipStream(fs, CompressionMode.Compress))
                    {
                        using (FileStream src = File.OpenRead(f))
                        {
                            src.CopyTo(gz);
                        }
                    }
                }
            }
        }
    }
}
