/*
 * Walks all subfolders of the working directory, MD5-hashing each file and writing one
 * "relativePath|HASH" line per file to both the console and info.txt; files directly in the
 * working directory are skipped.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

class Program
{
    static void Main()
    {
        string outputFile = "info.txt"; // 输出文件名
        string currentDirectory = Directory.GetCurrentDirectory(); // 当前目录

        // Overwrites info.txt on each run; because it lives in the working directory, the
        // root-file filter keeps it out of the listing.
        using (StreamWriter writer = new StreamWriter(outputFile, false, Encoding.UTF8))
        {
            foreach (string file in Directory.GetFiles(currentDirectory, "*", SearchOption.AllDirectories))
            {
                // 只记录子文件夹中的文件
                if (!(Path.GetDirectoryName(file)?.Equals(currentDirectory, StringComparison.OrdinalIgnoreCase) ?? false))
                {
                    string relativePath = Path.GetRelativePath(currentDirectory, file);
                    string md5Hash = GetMd5Hash(file);
                    string entry = $"{relativePath}|{md5Hash}";

                    Console.WriteLine(entry); // 屏幕输出
                    writer.WriteLine(entry); // 写入文件
                }
            }
        }

        Console.WriteLine($"计算完成，MD5 结果已保存到 {outputFile}");
        Console.ReadLine();
    }

    static string GetMd5Hash(string filePath)
    {
        using var stream = File.OpenRead(filePath);
        using var md5 = MD5.Create();
        byte[] hash = md5.ComputeHash(stream);
        // The 16-byte hash prints as "AB-CD-…"; stripping dashes leaves 32 uppercase hex
        // characters.
        return BitConverter.ToString(hash).Replace("-", "").ToUpper();
    }
}
