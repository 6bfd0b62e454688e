using UnityEngine;

public class EngelControl : MonoBehaviour {

    private float gDeger;//geriye vektör
    private float timer = 2f;//engelin alacağı state süresi kontrol için.
    private float deger = 0.01f;//değer her saniye bulunduğu durumda gDeger kadar artar override edilir.
    private int dTuru=1;//değerin pozitifmi negatifmi olacağı

    public float katsayi = 1f;//dönüş hızı*hızı=ivmesi
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // Spins at 67.5 degrees per second around x when katsayi is 1, and the speed scales
        // linearly with katsayi.
        transform.Rotate(new Vector3(90f,0,0)*Time.deltaTime*0.75f*katsayi);
	}
}
