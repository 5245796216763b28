/// <summary>
/// Holds a store product's ID, caption and price, all kept as strings.
/// </summary>
public class ProductDesc
{
    public string ID;
    public string Caption;
    public string Price;

    public ProductDesc(string id, string caption, string price)
    {
        ID = id;
        Caption = caption;
        Price = price;
    }
}
