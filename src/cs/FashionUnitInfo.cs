using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name=@"FashionUnitInfo")]
  public class FashionUnitInfo : IExtensible
  {
    private int _id;
    [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get { return _id;}
      set { _id = value;}
    }
    private int _price;
    [ProtoMember(2, IsRequired = true, Name=@"price", DataFormat = DataFormat.TwosComplement)]
    public int price
    {
      get { return _price;}
      set { _price = value;}
    }
    private int _sale_price;
    [ProtoMember(3, IsRequired = true, Name=@"sale_price", DataFormat = DataFormat.TwosComplement)]
    public int sale_price
    {
      get { return _sale_price;}
      set { _sale_price = value;}
    }
    private int _is_sale;
    [ProtoMember(4, IsRequired = true, Name=@"is_sale", DataFormat = DataFormat.TwosComplement)]
    public int is_sale
    {
      get { return _is_sale;}
      set { _is_sale = value;}
    }
    private int _sale_end_time;
    [ProtoMember(5, IsRequired = true, Name=@"sale_end_time", DataFormat = DataFormat.TwosComplement)]
    public int sale_end_time
    {
      get { return _sale_end_time;}
      set { _sale_end_time = value;}
    }
    private int _is_new;
    [ProtoMember(6, IsRequired = true, Name=@"is_new", DataFormat = DataFormat.TwosComplement)]
    public int is_new
    {
      get { return _is_new;}
      set { _is_new = value;}
    }
    private int _is_open_soon;
    [ProtoMember(7, IsRequired = true, Name=@"is_open_soon", DataFormat = DataFormat.TwosComplement)]
    public int is_open_soon
    {
      get { return _is_open_soon;}
      set { _is_open_soon = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
