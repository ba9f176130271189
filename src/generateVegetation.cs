/*
 * Populates the area around this object once, in Start, by instantiating prefabs at random
 * horizontal offsets from its position and with its rotation. Trees, two flower kinds and minerals
 * are placed at the object's height, each in its own loop driven by the shared field nb, which is
 * reset to zero before each later loop. Animals are then spawned one unit higher in a single
 * combined loop.
 */
using System;
using UnityEngine;

[Serializable]
public class generateVegetation : MonoBehaviour
{
	/// <summary>
	/// Shared loop counter that is not reset before the tree loop, so a nonzero value set in the
	/// inspector lowers the number of trees.
	/// </summary>
	public int nb;
	public int nbTree = 300;
	public int nbFlower_1 = 400;
	public int nbFlower_2 = 200;
	public int nbMineral_1 = 300;
	public int nbCul = 100;
	public int nbUto = 100;
	public int nbOurs = 100;
	public int nbLapin1 = 100;
	public int nbLapin2 = 100;
	
	public GameObject prefabTree;
	public GameObject prefabflower;
	public GameObject prefabflower_2;
	public GameObject prefabMineral;
	public GameObject tree;
	public GameObject flower;
	public GameObject Cul1;
	public GameObject Lapinou1;
	public GameObject Lapinou2;
	public GameObject Ours1;
	public GameObject Uto;
	public GameObject Peta;
	
	
	public virtual void Start()
	{
		while (nb < nbTree)
		{
			// Random.Range with int arguments excludes the maximum, so x and z offsets are whole
			// numbers from -140 to 139.
			tree = (GameObject)Instantiate(prefabTree, new Vector3(transform.position.x + UnityEngine.Random.Range(-140, 140), transform.position.y , transform.position.z + UnityEngine.Random.Range(-140, 140)), transform.rotation);



			tree.transform.Rotate(Vector3.up * Time.deltaTime);


			// Random.value lies in 0 to 1, so this adds between 0 and 0.25 to the Y scale; for
			// example, 0.2 turns a scale of 1 into 1.2.
			float value = UnityEngine.Random.value / 4;
			tree.transform.localScale = tree.transform.localScale + new Vector3(0, value, 0);

			nb++;
		}



		nb = 0;
		while (nb < nbFlower_1)
		{

			flower = (GameObject)Instantiate(prefabflower, new Vector3(transform.position.x + UnityEngine.Random.Range(-140, 140), transform.position.y , transform.position.z + UnityEngine.Random.Range(-140, 140)), transform.rotation);
			flower.transform.Rotate(Vector3.up * Time.deltaTime);
			nb++;
		}

		nb = 0;
		while (nb < nbFlower_2)
		{

			Instantiate(prefabflower_2, new Vector3(transform.position.x + UnityEngine.Random.Range(-140, 140), transform.position.y , transform.position.z + UnityEngine.Random.Range(-140, 140)), transform.rotation);
			nb++;
		}

		nb = 0;
		while (nb < nbMineral_1)
		{
			Instantiate(prefabMineral, new Vector3(transform.position.x + UnityEngine.Random.Range(-140, 140), transform.position.y , transform.position.z + UnityEngine.Random.Range(-140, 140)), transform.rotation);
			nb++;
		}

		nb = 0;
		// One pass of 500 iterations spawns each animal kind while nb is below its count, so a
		// count above 500 is capped at 500 and a count of zero spawns none.
		while (nb < 500)
		{
			if (nb < nbCul)
				Instantiate(Cul1, new Vector3(transform.position.x + UnityEngine.Random.Range(-140, 140), transform.position.y + 1, transform.position.z + UnityEngine.Random.Range(-140, 140)), transform.rotation);
			if (nb < nbUto)
				Instantiate(Uto, new Vector3(transform.position.x + UnityEngine.Random.Range(-140, 140), transform.position.y + 1, transform.position.z + UnityEngine.Random.Range(-140, 140)), transform.rotation);
			// Bears use a wider z offset, from -150 to 149.
			if (nb < nbOurs)
				Instantiate(Ours1, new Vector3(transform.position.x + UnityEngine.Random.Range(-140, 140), transform.position.y + 1, transform.position.z + UnityEngine.Random.Range(-150, 150)), transform.rotation);
			if (nb < nbLapin1)
				Instantiate(Lapinou1, new Vector3(transform.position.x + UnityEngine.Random.Range(-140, 140), transform.position.y + 1, transform.position.z + UnityEngine.Random.Range(-140, 140)), transform.rotation);
			if (nb < nbLapin2)
				Instantiate(Lapinou2, new Vector3(transform.position.x + UnityEngine.Random.Range(-140, 140), transform.position.y + 1, transform.position.z + UnityEngine.Random.Range(-140, 140)), transform.rotation);
			nb++;
		}
	}

    public virtual void Main()
    {
    }
} // end script
