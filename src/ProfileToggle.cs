/*
 * Holds one shared on/off flag through the Singleton instance; it starts false.
 */
using UnityEngine;

public class ProfileToggle : Singleton<ProfileToggle> {
	private bool m_bToggle;

	public bool Toggle
	{
		get
		{
			return m_bToggle;
		}
		set
		{
			m_bToggle = value;
		}
	}
	
}
