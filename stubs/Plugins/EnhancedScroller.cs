// Stand-in for the EnhancedScroller Asset Store plug-in: asks its delegate for the cells, lays the
// views out under itself from top to bottom and recycles views by cellIdentifier.
using System.Collections.Generic;
using UnityEngine;

namespace EnhancedUI
{
	public class SmallList<T>
	{
		List<T> FItems = new List<T>();
		public int Count => FItems.Count;
		public T this[int i] { get { return FItems[i]; } set { FItems[i] = value; } }
		public void Add(T item) => FItems.Add(item);
		public void Clear() => FItems.Clear();
	}
}

namespace EnhancedUI.EnhancedScroller
{
	public interface IEnhancedScrollerDelegate
	{
		int GetNumberOfCells(EnhancedScroller scroller);
		float GetCellViewSize(EnhancedScroller scroller, int dataIndex);
		EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex);
	}

	public class EnhancedScrollerCellView : MonoBehaviour
	{
		public string cellIdentifier;
		public virtual void RefreshCellView() { }
	}

	public class EnhancedScroller : MonoBehaviour
	{
		public IEnhancedScrollerDelegate Delegate { get; set; }
		List<EnhancedScrollerCellView> FActive = new List<EnhancedScrollerCellView>();
		List<EnhancedScrollerCellView> FRecycled = new List<EnhancedScrollerCellView>();

		public void ReloadData()
		{
			foreach (EnhancedScrollerCellView v in FActive) {
				v.gameObject.SetActive(false);
				FRecycled.Add(v);
			}
			FActive.Clear();
			if (Delegate == null) return;
			float y = 0;
			// Every cell is requested and placed at once here, unlike the plug-in, which creates
			// views only for the cells in view.
			for (int i = 0; i < Delegate.GetNumberOfCells(this); i++) {
				float size = Delegate.GetCellViewSize(this, i);
				// cellIndex is passed equal to dataIndex here, while in the plug-in they differ
				// when the scroller loops.
				EnhancedScrollerCellView view = Delegate.GetCellView(this, i, i);
				if (view == null) continue;
				RectTransform rt = view.transform as RectTransform;
				if (rt != null) {
					rt.anchorMin = new Vector2(0, 1);
					rt.anchorMax = new Vector2(1, 1);
					rt.sizeDelta = new Vector2(0, size);
					rt.anchoredPosition = new Vector2(0, -y - size / 2);
				}
				y += size;
				FActive.Add(view);
			}
		}

		public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView cellPrefab)
		{
			EnhancedScrollerCellView view = FRecycled.Find(v => v.cellIdentifier == cellPrefab.cellIdentifier);
			if (view != null) {
				FRecycled.Remove(view);
			} else {
				view = Instantiate(cellPrefab);
				view.transform.SetParent(transform);
			}
			view.transform.SetAsLastSibling();
			view.gameObject.SetActive(true);
			return view;
		}

		public void RefreshActiveCellViews()
		{
			foreach (EnhancedScrollerCellView v in FActive) v.RefreshCellView();
		}

	}
}
