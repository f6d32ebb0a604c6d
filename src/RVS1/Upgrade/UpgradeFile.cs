/*
 * Loads a firmware image, rejects files larger than the limit for its type, pads the bytes with
 * zeros to a whole number of 1024-byte packets and splits them into an ordered packet list. Data
 * and Packets expose the same padded bytes, so CRCs over either include the padding.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace RTU_Blue_Upgrade.RVS1.Upgrade
{
  class UpgradeFile
  {
    public const int PacketSize = 1024;

    public enum ImageType
    {
      RTU_IMAGE,
      OW_IMAGE
    };

    List<byte[]> packets;

    byte[] imageFileData;

    ImageType type;

    public UpgradeFile(string filePath, ImageType type)
    {
      FileInfo fileInfo = new FileInfo(filePath);
      if (fileInfo.Length > MaxSize(type))
      {
        throw new IOException("The upgrade image file is too large");
      }

      this.type = type;

      //Allocate memory for the byte array
      imageFileData = File.ReadAllBytes(filePath);

      //Ceiling the upgrade file to be an even PacketSize byte chinks
      Array.Resize(ref imageFileData, (int)(Math.Ceiling(imageFileData.Length / (double)PacketSize) * PacketSize));
      
      //Split the file to multiple 1024 byte packets
      packets = new List<byte[]>();
      for (int i = 0; i < imageFileData.Length; i += PacketSize)
      {
        packets.Add(imageFileData.Skip(i).Take(PacketSize).ToArray());
      }
    }

    public List<byte[]> Packets
    {
      get
      {
        return packets;
      }
    }

    public byte[] Data
    {
      get
      {
        return imageFileData;
      }
    }

    public static int MaxSize(ImageType type)
    {
      switch(type)
      {
        case ImageType.RTU_IMAGE:
          return 0x78000; //480KB
        case ImageType.OW_IMAGE:
          return 0x18000; //96KB
        default:
          // A size of 0 makes the constructor reject any non-empty file of an unknown type.
          return 0;
      }
    }

    public ImageType Type
    {
      get
      {
        return type;
      }
    }
  }
}
