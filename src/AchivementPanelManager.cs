/*
 * Builds the scrolling list of achievement rows and refreshes it. InitAch must run first: it
 * stores the manager and creates 20 inactive rows under the grid. UpdateUI then pairs row i with
 * achs[i], so achs needs at least as many entries as there are rows.
 */
using UnityEngine;

public class AchivementPanelManager : ScrollAnimationPanel
{
	private AchivementManager achManager;
	
	private AchItem[] m_achItem;

    public AchivementManager AchMgr { get { return achManager;}  set { achManager = value;} }

	// Use this for initialization
	void Start ()
	{
		Vector3 childPos = this.uIGrid.transform.localPosition;
		// Shifts the grid left by one cell width, scaled by the device factor on non-standard
		// screens; for example, cellWidth 200 on a standard screen gives x = -200.
		childPos.x = -this.uIGrid.cellWidth * (DeviceUtil.IsStandardScreen () ? 1f : DeviceUtil.adjustScaleX * 0.99f);

		this.uIGrid.transform.localPosition = childPos;
	}
	
	public override bool _OnBack ()
	{
		return base._OnBack ();
	}
	
	public override void UpdateUI ()
	{
		for (int i = 0; i < m_achItem.Length; i++) {
			m_achItem [i].UpdateUI (achManager.achs [i], this);
		}
	}
	
	/// <summary>
	/// Redraws only rows 18 and 13, leaving the other rows as they are.
	/// </summary>
	public void UpdateUI_AchItem_CoinAndGem ()
	{
		m_achItem[18].UpdateUI(achManager.achs[18], this);
		m_achItem[13].UpdateUI(achManager.achs[13], this);
	}

	public void InitAch (AchivementManager achMgr, GameObject achItem_Prefab)
	{
        this.achManager = achMgr;
		int tmpLen = 20;
		this.m_achItem = new AchItem[tmpLen];
		for (int i = 0; i < tmpLen; i++) {
			GameObject achItem = Instantiate (achItem_Prefab) as GameObject;
			achItem.SetActiveRecursively (false);
			
			this.m_achItem [i] = achItem.GetComponent<AchItem> ();
			
			// Each row is parented to the grid and its local transform is reset, so the grid lays
			// it out.
			achItem.transform.parent = uIGrid.transform;
			M3DUtil.InitLocalTf (achItem.transform);
		}
	}

	public void OnRerawd ()
	{
	}
}
