using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Both Unity callbacks here are empty, so this component has no effect.
/// </summary>
public class EntranceHallManager : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{


	}
}
