/*
 * Renders a string as a QR code into a Unity texture with ZXing and caches the last result in
 * static fields. Asking again with the same text and size returns the same Texture2D object, so
 * callers share it. Any change in text or size builds a new texture.
 */
using System.Collections.Generic;
using MU.UI.Chat;
using UnityEngine;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;
using ZXing.QrCode.Internal;

public class QcodeTool
{
    private static Texture2D m_encoded;
    private static string m_url;
    private static int m_width;
    private static int m_height;

    /// <summary>  
    /// 根据字符串生成二维码  
    /// </summary>  
    /// <param name="urlString"></param>  
    /// <returns></returns>  
    public static Texture2D F_CreateQRCodeTexture(string urlString, int width, int height)
    {
        // Cache hit only when text, width and height all match the last call and a texture exists.
        if(urlString == m_url && m_width == width && m_height == height && m_encoded != null)
        {
            return m_encoded;
        }
        m_url = urlString;
        m_width = width;
        m_height = height;
        m_encoded = new Texture2D(m_width, m_height);  
            
        BitMatrix matrix;  
   
        // UTF-8 text, a one-module quiet zone and error correction level L, the lowest, which
        // leaves the most room for data.
        Dictionary<EncodeHintType, object> hints = new Dictionary<EncodeHintType, object>();       
        hints.Add(EncodeHintType.CHARACTER_SET, "UTF-8");       
        hints.Add(EncodeHintType.MARGIN, 1);       
        hints.Add(EncodeHintType.ERROR_CORRECTION,ErrorCorrectionLevel.L);       
        matrix = new MultiFormatWriter().encode(m_url, BarcodeFormat.QR_CODE, m_width, m_height, hints);
        // Each matrix cell sets one pixel, black when set and white otherwise. Apply then uploads
        // all pixels at once.
        for (var y = 0; y < height; y++)  
        {  
            for (var x = 0; x < width; x++)  
            {  
                if (matrix[y, x])  
                {  
                    m_encoded.SetPixel(x, y, Color.black);  
                }  
                else  
                {  
                    m_encoded.SetPixel(x, y, Color.white);  
                }  
            }  
        }
        m_encoded.Apply();  
        
        return m_encoded;
    }


}
