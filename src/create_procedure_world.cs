using UnityEngine;

public class create_procedure_world : MonoBehaviour
{
	// Инициализация переменных
	public Transform[] cubs;
	private Transform inscub;
	// Each size is half the step taken around a block, e.g. 1.5 gives 3 units between the previous
	// end and the next start, plus a pit.
	private float one = 1.5f;
	private float two = 3f;
	private float tree = 7.5f;
	private float four = 17.5f;
	private float small_yama = 2.3f;
	private float big_yama = 4f;
	private float vary_bid_yama = 7.5f;
	/// <summary>
	/// Indexed 0 to 2, since truncating Random.Range(0f, 2.99f) never reaches 3.
	/// </summary>
	private float[] yama = {2.3f, 4f, 7.5f};

	private float otstup, createpos;
	private int halfcube;

	void Update () {
		// инициализация метода создания блоков
		CreateCube();
	}

	//Метод случайного блока из множества
	void CreateCube(){
		// Builds one block per frame until the build position is at least 20 units ahead of this
		// object's x, so the world keeps extending as it moves.
		if (createpos < transform.position.x+20){
			halfcube = (int)Random.Range(0f,3.99f);
			//Типа разбираем число которое получили
			//В зависимости от него выбираем шаг
			if (halfcube == 0){
				otstup = one;
			}
			else if (halfcube == 1){
				otstup = two;
			}
			else if (halfcube == 2){
				otstup = tree;
			}
			else if (halfcube == 3){
				otstup = four;
			}
			//Переносим позицию на этот расчетный шаг
			createpos = createpos + otstup;
			//Метод создания блока
			NomCube(halfcube);
			//Сдвигаем позицию ещё на шаг и на случайную яму
			createpos = createpos + otstup + yama[((int)Random.Range(0f, 2.99f))];

		}
	}


	//Метод создания блока из полученного парметра halfcube
	void NomCube(int razmer){
		// Each size uses its own five prefabs (0-4, 5-9, 10-14, 15-19), so cubs needs at least 20
		// entries.
		if (razmer == 0) {
			//Случайный выбор 1,5 кубика из 5
			inscub = Instantiate (cubs[(int)Random.Range (0f, 4.99f)], new Vector3(createpos,0,0), Quaternion.identity) as Transform;
		}
		//то же самое для других кубиков
		else if(razmer == 1){
			// Truncating the float range gives 5 to 9.
			inscub = Instantiate (cubs [ (int)Random.Range (5f, 9.99f)], new Vector3(createpos,0,0), Quaternion.identity) as Transform;
		}
		else if(razmer == 2){
			inscub = Instantiate (cubs [ (int)Random.Range (10f, 14.99f)], new Vector3(createpos,0,0), Quaternion.identity) as Transform;
		}
		else if(razmer == 3){
			inscub = Instantiate (cubs [ (int)Random.Range (15f, 19.99f)], new Vector3(createpos,0,0), Quaternion.identity) as Transform;
		}
	}
}
