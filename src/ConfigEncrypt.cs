/*
 * Restores the config database from its packed form: F_DecryptionConfig reads config.bytes from
 * the resource path, passes it through F_Decryption and writes the result to config.db, replacing
 * any existing copy. Only the first 32 bytes are changed, by XOR, so the rest of the file is
 * written out as it was read. Any exception is caught and logged as a warning.
 */
using UnityEngine;
using System;
using System.Text;
using System.IO;
using MU.Tool;

public class ConfigEncrypt
{
    private const string key = "KEY_PLACEHOLDER";

    public ConfigEncrypt()
    {
    }

    /// <summary>
    /// Each of the first _len bytes is XORed with every UTF-8 byte of the key in turn, so each byte
    /// ends up XORed with one fixed value, the XOR of all the key bytes.
    /// </summary>
    static void F_PackXor(byte[] _data, int _len, string _pstr)
    {
        //对前面xx长度的数据xor
        int index = _len;
        byte[] xor = System.Text.UTF8Encoding.UTF8.GetBytes(_pstr);
        for (int i = 0; i < index; i++){
            for (int j = 0; j < xor.Length; j++)
            {
                _data[i] ^= xor[j];
            }
        }
    }

    public static byte[] F_Decryption(byte[] data)
    {
        byte[] temp = data;
        data.CopyTo(temp, 0);
        int index = temp.Length > 32 ? 32 : temp.Length;
        F_PackXor(temp, index, key);
        return temp;
    }

    public static void F_DecryptionConfig()
    {
        try
        {
            string  locatePath = PathHelper.GetInstance().F_PathCombineRes("config.bytes");
            string  targetPath = PathHelper.GetInstance().F_PathCombineRes("config.db");

            if (PathHelper.GetInstance().F_CheckFileExists(locatePath))
            {
                byte[] dataBytes = File.ReadAllBytes(locatePath);
                if (PathHelper.GetInstance().F_CheckFileExists(targetPath))
                {
                    File.Delete(targetPath);
                }
                byte[] dataDecry = F_Decryption(dataBytes);
                File.WriteAllBytes(targetPath, dataDecry);
            }
        }catch
        {
            Debuger.LogWarning("config.db 解密出错");
        }
       
    }
}
