/*
 * Holds a static instance field and reports whether the local Social user is authenticated.
 */
using UnityEngine;

public class GameCenterSingleton
{
	static GameCenterSingleton _instance ;

	public GameCenterSingleton ()
	{

	}

	public void Init ()
	{
	}
	
	private bool IsUserAuthenticated()
	{
		if (Social.localUser.authenticated)
		{
			return true;
		}
		return false;
	}	
}
