/*
 * Holds one XML entry's path, md5, size and islatepart values.
 */
using System;

public class MultiLanguageItem
{
    public string path;//全路径

    public string md5;
    public Int64 size;
    public int islatepart;//分包后放到的情况
}
