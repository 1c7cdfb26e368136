/*
 * Spawns the player's ball from pools keyed by ball table id. Pools are built on first access from
 * the table models, as the rival pools are, but without AI. Each spawn is labelled with the saved
 * name before OnCreatPlayer fires.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerManager : MonoBehaviour 

{

	internal GameEvent OnCreatPlayer;

	internal GameEvent OnDestroyplayer;

	static PlayerManager _instance;



	internal static PlayerManager Instance

	{

		get

		{

			return _instance;

		}

	}



	Dictionary<int, EntityManager> managers;


	internal Dictionary<int, EntityManager> Managers

	{

		get

		{

			if (managers == null)

			{

				managers = new Dictionary<int, EntityManager>();
				foreach (int id in TableManager.Instance.GetTableIDs(Tables.ball))

				{

					GameObject obj = (TableManager.Instance.GetTableItem(Tables.ball, id) as HoleTable).Model;

					obj = Instantiate(obj, transform);

					Ball ball = obj.GetComponent<Ball>();

					obj.SetActive(false);

					managers.Add(id, new EntityManager(ball));

				}
			}

			return managers;

		}

	}



	internal List<Ball> InUseHoles(int id)

	{

		return Managers[id].inUse.ConvertAll<Ball>((aEntity) => { return aEntity as Ball; });

	}



	void Awake()

	{

		if (_instance == null)

		{

			_instance = this;

		}

	}



	public void Init()

	{



	}
	void Update()

	{

	}


	internal Ball Creat(int id, Vector3 position, Vector3 angles)
	{
		Ball ball = Managers[id].Creat(transform, position, angles) as Ball;

		// The player always gets id 0, the china region and the saved name.
		AreaPerson person = new AreaPerson(0, AreaCountry.china, GameSave.Instance.SaveName);

		ball.AreaInfo = person;

		if (OnCreatPlayer != null)
		{
			OnCreatPlayer();
		}

		return ball;
	}

	internal Ball Creat(int id, Vector3 position, Vector3 angles, Vector3 velocity)
	{
		Ball ball = Creat(id, position, angles);
		ball.Movement.Rigidbody.velocity = velocity;
		return ball;
	}

	internal void DestoryAll()

	{

		// Uses the snapshot from InUseHoles, raising OnDestroyplayer once per live ball before
		// crashing it.
		foreach (int id in Managers.Keys)

		{

			foreach (Ball entity in InUseHoles(id))

			{

				Destory(entity);

			}

		}

	}



	void Destory(Ball entity)

	{

		if (OnDestroyplayer != null)

		{

			OnDestroyplayer();

		}



		entity.Crash();

	}

	/// <summary>
	/// Takes a ball at the origin from the pool without assigning area info or raising
	/// OnCreatPlayer. The overload parents the ball under the given transform instead of this one.
	/// </summary>
	internal Ball CreatCarFormID(int id)
	{
		return Managers[id].Creat(transform, Vector3.zero, Vector3.zero) as Ball;
	}

	internal Ball CreatCarFormID(int id, Transform trans)
	{
		return Managers[id].Creat(trans, Vector3.zero, Vector3.zero) as Ball;
	}
}
