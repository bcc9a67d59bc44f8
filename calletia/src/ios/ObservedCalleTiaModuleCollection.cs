/*
 * Observable collection of ICalleTiaActivity items whose change events can be muted. While
 * notificationEnabled is false, collection and property change notifications are dropped rather
 * than queued.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace calletia.ios
{
	public class ObservedCalleTiaModuleCollection : ObservableCollection<com.biz.brarivan.android.ICalleTiaActivity>  {
		private bool notificationEnabled = true;
		
		public ObservedCalleTiaModuleCollection (IEnumerable<com.biz.brarivan.android.ICalleTiaActivity> collection): base(collection) {
		}
		
		/// <summary>
		/// Passing true re-enables events and raises one Reset, so listeners can reload what they
		/// missed. Passing false only mutes and raises nothing. Example: call with false, add three
		/// items, then call with true, and listeners see a single Reset instead of three Add
		/// events.
		/// </summary>
		public void notifyDataSetChanged(bool _enabled){
			notificationEnabled = _enabled;
			
			if (_enabled) {
				OnCollectionChanged(new System.Collections.Specialized.NotifyCollectionChangedEventArgs (System.Collections.Specialized.NotifyCollectionChangedAction.Reset));
			}
		}
		
		protected override void OnCollectionChanged( System.Collections.Specialized.NotifyCollectionChangedEventArgs e) {
			if (!notificationEnabled) {
				return;
			}
			base.OnCollectionChanged(e);

		}
		
		protected override void OnPropertyChanged( PropertyChangedEventArgs e) {
			if (!notificationEnabled) {
				return;
			}
			base.OnPropertyChanged(e);
		}
	}
}
