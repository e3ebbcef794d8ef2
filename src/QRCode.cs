/*
 * Builds QR code textures with ZXing. CreatQRCodeWithLog uses MultiFormatWriter to encode a string
 * into a 256×256 bit matrix, with a UTF-8 character-set hint and error-correction level H, and
 * then has BarcodeWriter render that matrix to pixels. CreatQRCode lets BarcodeWriter encode and
 * render at the requested size with its default settings.
 */
using UnityEngine;
using ZXing;
using ZXing.QrCode;
using ZXing.QrCode.Internal;
using ZXing.Common;
using System.Collections.Generic;

public class QRCode : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }
    public static Texture2D CreatQRCodeWithLog(string url)
    {
        var write = new MultiFormatWriter();
        Dictionary<EncodeHintType, object> hints = new Dictionary<EncodeHintType, object>();
        hints.Add(EncodeHintType.CHARACTER_SET, "UTF-8");
        hints.Add(EncodeHintType.ERROR_CORRECTION, ErrorCorrectionLevel.H);
        ZXing.QrCode.QrCodeEncodingOptions options = new ZXing.QrCode.QrCodeEncodingOptions();
        options.Margin = 1;
        ZXing.Common.BitMatrix bm = write.encode(url, BarcodeFormat.QR_CODE, 256, 256, hints);
        BarcodeWriter barwr = new BarcodeWriter();
        Color32[] colors = barwr.Write(bm);
        // The texture size must match the 256×256 matrix, because SetPixels32 expects exactly one
        // color per texel.
        Texture2D QRImage = new Texture2D(256, 256);
        QRImage.SetPixels32(colors);
        QRImage.Apply();  //每次修改像素或压缩图片后执行Apply
        return QRImage;
    }
    public static Texture2D CreatQRCode(int width, int height, string url)
    {
        // Width and height set both the texture and the encoder options, so the returned pixel
        // array fits the texture.
        Texture2D output_texture = new Texture2D(width, height);
        BarcodeWriter writer = new BarcodeWriter()
        {
            Format = BarcodeFormat.QR_CODE,
            Options = new QrCodeEncodingOptions()
            {
                Height = height,
                Width = width,
            }
        };
        Color32[] colors = writer.Write(url);
        output_texture.SetPixels32(colors);
        output_texture.Apply();
        return output_texture;
    }
}
