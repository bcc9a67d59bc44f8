// Stand-in for the vendor framework (com.biz.brarivan.cloud.app): a label/value row of the compact article details.
// The app's converters implement it and 001's table cells read it, so it is compiled with the app.
namespace calletia.shared
{
    /// <summary>One row of the compact WST details table: the label and its value.</summary>
    public interface WST7HeaderValuePair
    {
        string Label { get; }
        string Value { get; }
    }
}
