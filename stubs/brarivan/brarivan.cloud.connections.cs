// Stand-in for the vendor framework, namespace com.biz.brarivan.cloud.connections: only the members the app calls.
namespace com.biz.brarivan.cloud.connections
{
  // A search model: the rows of one list (List), the parent bean they belong to (Parent) and the selected row.
  // notifyDataHasChanged tells the observers (DataChanged, PropertyChanged, and subclasses through onDataChanged)
  // unless NotifyObservers is off; changing the list itself (add/remove/clear) does not notify by itself.
  public class AbstractDefaultSearchModel<T1,T2> : global::System.ComponentModel.INotifyPropertyChanged {
    private T1 _selected;
    public AbstractDefaultSearchModel() { }
    public AbstractDefaultSearchModel(T2 parent) { Parent = parent; }
    public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    public event global::System.EventHandler DataChanged;
    public global::com.biz.brarivan.j2pcl.util.J2CList<T1> List { get; } = new global::com.biz.brarivan.j2pcl.util.J2CVector<T1>();
    public T2 Parent { get; set; }
    public bool NotifyObservers { get; set; } = true;
    public bool Empty => List.Count == 0;
    public int size() => List.Count;
    public T1 Selected {
      get => _selected;
      set {
        if (global::System.Collections.Generic.EqualityComparer<T1>.Default.Equals(_selected, value)) return;
        _selected = value;
        if (NotifyObservers) PropertyChanged?.Invoke(this, new global::System.ComponentModel.PropertyChangedEventArgs(nameof(Selected)));
      }
    }
    // The row of the model equal to the given one (beans compare by their ids), or default.
    public T1 getItem(T1 item) { int i = getItemPos(item); return i < 0 ? default(T1) : List[i]; }
    public T1 getItem(int pos) => pos >= 0 && pos < List.Count ? List[pos] : default(T1);
    public int getItemPos(T1 item) => item == null ? -1 : List.FindIndex(x => x != null && item.Equals(x));
    // Adds a row; with ifAbsent a row equal to one already listed is not added twice.
    public void add(T1 item, bool ifAbsent) { if (item != null && (!ifAbsent || getItemPos(item) < 0)) List.Add(item); }
    public void addAll(global::System.Collections.Generic.IEnumerable<T1> items, object parent, global::System.Collections.Generic.IComparer<T1> order) {
      if (parent is T2 p) Parent = p;
      if (items != null) foreach (T1 item in items) add(item, true);
      if (order != null) List.Sort(order);
    }
    public bool remove(T1 item) {
      int i = getItemPos(item);
      if (i < 0) return false;
      List.RemoveAt(i);
      return true;
    }
    public void clear() { List.Clear(); }
    // Empties the list and makes it the list of another parent.
    public void clear(T2 parent) { List.Clear(); Parent = parent; }
    public void notifyDataHasChanged() {
      if (!NotifyObservers) return;
      DataChanged?.Invoke(this, global::System.EventArgs.Empty);
      PropertyChanged?.Invoke(this, new global::System.ComponentModel.PropertyChangedEventArgs(nameof(List)));
      onDataChanged();
    }
    // For subclasses with observers of their own.
    protected virtual void onDataChanged() { }
  }
}
namespace com.biz.brarivan.cloud.connections
{
  // The one HTTP layer of the stand-in: every request to a vendor server (web service, feeds, images, web pages)
  // goes to the stand-in server, whose base address is a setting (CALLETIA_SERVER_URL) pointed at this machine.
  // The server host the code names becomes the first path segment, so the stand-in server knows which was meant.
  public static class ServerHttp {
    private static readonly global::System.Net.Http.HttpClient client = new global::System.Net.Http.HttpClient();
    public static string BaseAddress { get; set; } = global::System.Environment.GetEnvironmentVariable("CALLETIA_SERVER_URL") ?? "http://127.0.0.1:8089/";
    private static int pending;
    /// <summary>Requests under way (the device's host waits for them before it calls the screen settled).</summary>
    public static int Pending => global::System.Threading.Volatile.Read(ref pending);
    private static T Counted<T>(global::System.Func<T> request) {
      global::System.Threading.Interlocked.Increment(ref pending);
      try { return request(); } finally { global::System.Threading.Interlocked.Decrement(ref pending); }
    }
    public static global::System.Uri Map(global::System.Uri uri) {
      if (uri.IsLoopback) return uri;
      return new global::System.Uri(new global::System.Uri(BaseAddress), uri.Host + uri.PathAndQuery);
    }
    public static string GetString(string url) => Counted(() => client.GetStringAsync(Map(new global::System.Uri(url))).GetAwaiter().GetResult());
    // Added for the image loader stand-in: the bytes of a picture (throws when the server refuses it).
    public static byte[] GetBytes(string url) => Counted(() => client.GetByteArrayAsync(Map(new global::System.Uri(url))).GetAwaiter().GetResult());
    // Added for the web-service client (brarivan.cloud.ws.cs): posts a JSON text, returns the answer's body whatever its status.
    public static string PostJson(string url, string json) => Counted(() => {
      var answer = client.PostAsync(Map(new global::System.Uri(url)), new global::System.Net.Http.StringContent(json, global::System.Text.Encoding.UTF8, "application/json")).GetAwaiter().GetResult();
      return answer.Content.ReadAsStringAsync().GetAwaiter().GetResult();
    });
    // Added for the web view stand-in: a page request (GET, or POST with an encoded form), redirects followed; the
    // answer's status, its final address as the app named it (Unmap) and its text.
    public static (int status, string url, string text) Page(string method, string url, byte[] body, string mimeType) {
      var request = new global::System.Net.Http.HttpRequestMessage(new global::System.Net.Http.HttpMethod(method), Map(new global::System.Uri(url)));
      if (body != null) {
        request.Content = new global::System.Net.Http.ByteArrayContent(body);
        request.Content.Headers.TryAddWithoutValidation("Content-Type", mimeType);
      }
      var answer = client.SendAsync(request).GetAwaiter().GetResult();
      return ((int)answer.StatusCode, Unmap(answer.RequestMessage.RequestUri).AbsoluteUri, answer.Content.ReadAsStringAsync().GetAwaiter().GetResult());
    }
    // The inverse of Map: BaseAddress + host/path?query back to https://host/path?query.
    public static global::System.Uri Unmap(global::System.Uri mapped) {
      string rest = new global::System.Uri(BaseAddress).MakeRelativeUri(mapped).OriginalString;
      return rest.StartsWith("http", global::System.StringComparison.Ordinal) || rest.Length == 0 ? mapped : new global::System.Uri("https://" + rest);
    }
  }
}
