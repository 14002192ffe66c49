/*
 * Packs a file by XORing its first 32 bytes with a repeating key, or all of its bytes if it is
 * shorter, and saves the result under the .bytes extension. F_Decryption applies the same XOR to
 * an array in memory, which undoes the packing because XOR reverses itself.
 */
using UnityEngine;
using System;
using System.IO;
using MU.Tool;

public class Encrypt
{
    private const string key = "KEY_PLACEHOLDER";

    public Encrypt()
    {
    }

     public static void F_PackXor(string sourcepath)
    {
        FileStream fileStream = new FileStream(sourcepath, FileMode.Open, FileAccess.ReadWrite);
        byte[] data = new byte[fileStream.Length];

        fileStream.Read(data, 0, (int)fileStream.Length);
        int index = data.Length > 32 ? 32 : data.Length;

        F_PackXor(data, index, key);

        fileStream.Close();
        // The source is deleted before the target is created, so a file that already ends in
        // .bytes is rewritten at the same path. For example, config.db becomes config.bytes.
        string targetpath = Path.ChangeExtension(sourcepath, ".bytes");
        File.Delete(sourcepath);

        FileStream targetfileStream = new FileStream(targetpath, FileMode.Create);
        targetfileStream.Write(data, 0, data.Length);
        data = null;
        targetfileStream.Close();
    }

    
    /// <summary>
    /// 加密数据的前 _len 个字节
    /// </summary>
    /// <param name="_data">byte 类型文件</param>
    /// <param name="_len">要加密的长度</param>
    /// <param name="_pstr">密钥</param>
    static void F_PackXor(byte[] _data, int _len, string _pstr)
    {
        //对前面xx长度的数据xor
        int index = _len;
        int currentCharIndex = 0; //key的下标
        for (int i = 0; i < index; i++) {
            // Wraps the key index so that, with a 3-character key, byte 3 uses character 0 again.
            // The cast keeps only the low 8 bits of each character.
            if (currentCharIndex >= _pstr.Length) {
               currentCharIndex = 0;
            }
            _data[i] ^= (byte)_pstr[currentCharIndex++];
        }
    }

    public static byte[] F_DecryptionDll(byte[] data)
    {
        byte[] temp = data;
        return temp;
    }


    public static byte[] F_Decryption(byte[] data)
    {
        byte[] temp = data;
        int index = temp.Length > 32 ? 32 : temp.Length;
        F_PackXor(temp, index, key);
        return temp;
    }
}
