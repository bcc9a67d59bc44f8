/*
 * Adds change notification to a Brarivan article detail: the value setter stores and announces a
 * new value only when its text differs, and subclasses track and commit pending changes.
 */
using System;
using System.ComponentModel;
using com.biz.brarivan.cloud.beans;

namespace calletia.shared
{
	public abstract class DifferentBrarivanArticleDetail : BrarivanArticleDetail, INotifyPropertyChanged
	{
		public abstract bool hasUncommitedChanges();

		public abstract void commitChanges();

		protected DifferentBrarivanArticleDetail(IBrarivanDataBeanContext _dataBeanContext) : base(_dataBeanContext)
		{

		}

		public event PropertyChangedEventHandler PropertyChanged;

		override public string value {
			get { return base.value;}
			set {
				// Null and empty both become "", so switching between them stores nothing and
				// raises no event.
				string v = android.text.TextUtils.isEmpty(base.value) ? "" : base.value;
				string n = android.text.TextUtils.isEmpty(value) ? "" : value;

				if (!v.Equals(n)){
					base.value = value;
					OnPropertyChanged("value");
				}
			}
		}

		protected void OnPropertyChanged(string propertyName)
		{
			// The event is null while nobody subscribes.
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
