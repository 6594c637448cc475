using System;
using System.ComponentModel;
using System.IO;
using System.Security.Cryptography;
using Sedge.Core.web;

namespace Sedge.Core.Execution
{
    public class DoUpload
    {
        readonly LoggerLogicMain _objProxy = new LoggerLogicMain();

        public void UploadFileInChunks(string filename, BackgroundWorker worker)
        {
            // Grab the filename from the passed down filename
            var strFile = Path.GetFileName(filename);

            // Open the passed down file
            var objInFile = new FileInfo(filename);

            // Get length
            var numBytes = objInFile.Length;

            byte[] data;
            using (var fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                // Create a BinaryReader 
                var br = new BinaryReader(fs);

                // Read the file as binary into the earlier declared--now populated--data byte array
                data = br.ReadBytes((int)numBytes);

                // Close
                br.Close();
            }
            DoTheUpload(data, strFile, worker);
        }

        private void DoTheUpload(byte[] data, string strFile, BackgroundWorker worker)
        {
            const double chunkSize = 102400; // 100 Kb chunks (adjust this to your own preference)
            // 250000 bytes gives 3 chunks (2.44 rounded up), the last of them the remaining 45200 bytes.
            var numberOfChunks = Math.Ceiling(data.Length / chunkSize);
            var remainder = data.Length - (numberOfChunks - 1) * chunkSize;
            MemoryStream stream = new MemoryStream(data);
            int progress = 0;

            // The chunk index counts down, so index 0 is always the remainder chunk.
            for (double i = numberOfChunks - 1; i >= 0; i--)
            {
                // The percentage is chunks handled so far divided by numberOfChunks.
                worker.ReportProgress((int)((progress++ / numberOfChunks) * 100), "Uploading file to our server...");
                var size = (i == 0) ? remainder : chunkSize;
                byte[] chunk = new byte[(int)size];
                for (int j = 0; j < size; j++)
                {
                    chunk[j] = (byte)stream.ReadByte();
                }

                // Generate the MD5 Checksum
                MD5 md5 = MD5.Create();
                // A separate hash for each chunk lets the service check every chunk on its own.
                byte[] hash = md5.ComputeHash(chunk);

                // Pass the chunk
                _objProxy.UploadZipFileInChunks(chunk, strFile, (int)i, hash);
            }
            stream.Close();
        }
    }
}
