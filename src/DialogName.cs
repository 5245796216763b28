public enum DialogName
{
    MessageBox,
    Count,
}
