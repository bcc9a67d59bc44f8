// Stand-in for the vendor's server, image part: the image servlet. No article art is kept here, so every picture it is
// asked for is missing art, which the servlet answers with a blank placeholder image of the size asked for.
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;

namespace calletia.server
{
  public sealed partial class StandInServer {
    /// <summary>GET /&lt;host&gt;/servlet/ImageServlet?w=&amp;h=&amp;pic=...: a blank (transparent) PNG of w x h pixels (1 to 1000, else 300).</summary>
    private static bool ServeImage(HttpListenerContext ctx, string path) {
      if (path != "servlet/ImageServlet" || ctx.Request.HttpMethod != "GET") return false;
      int Size(string v) => int.TryParse(v, out int n) && n > 0 && n <= 1000 ? n : 300;
      byte[] png = BlankPng(Size(ctx.Request.QueryString["w"]), Size(ctx.Request.QueryString["h"]));
      Send(ctx, 200, "image/png", png);
      return true;
    }

    private static byte[] BlankPng(int width, int height) {
      var png = new MemoryStream();
      png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
      var header = new byte[13];
      BigEndian(header, 0, (uint)width); BigEndian(header, 4, (uint)height);
      header[8] = 8; header[9] = 6; // 8 bits a sample, RGBA
      Chunk(png, "IHDR", header);
      var pixels = new MemoryStream();
      using (var z = new ZLibStream(pixels, CompressionLevel.Optimal, true)) z.Write(new byte[height * (1 + 4 * width)]); // each row: filter 0, transparent pixels
      Chunk(png, "IDAT", pixels.ToArray());
      Chunk(png, "IEND", new byte[0]);
      return png.ToArray();
    }

    private static void Chunk(Stream png, string type, byte[] data) {
      var bytes = new byte[8 + data.Length + 4];
      BigEndian(bytes, 0, (uint)data.Length);
      Encoding.ASCII.GetBytes(type, 0, 4, bytes, 4);
      data.CopyTo(bytes, 8);
      uint crc = 0xFFFFFFFF;
      for (int i = 4; i < 8 + data.Length; i++) {
        crc ^= bytes[i];
        for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
      }
      BigEndian(bytes, 8 + data.Length, ~crc);
      png.Write(bytes);
    }

    private static void BigEndian(byte[] b, int at, uint v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
  }
}
