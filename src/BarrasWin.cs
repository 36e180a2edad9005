using UnityEngine;

/// <summary>
/// Launches the player upward when it leaves this trigger. Then, 0.6 seconds later, this object
/// replaces itself with obj.
/// </summary>
public class BarrasWin : MonoBehaviour {
	
	// indicamos que player quedara a cargo de las físicas de nuestro personaje
	public Rigidbody2D player;
    // Objeto que se instancia al ganar
    public GameObject obj;
	// usamos la variable fuerzaSalto para darle al personaje una fuerza al salir del bloque
	public float fuerzaSalto = 20f;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
			
	}
	
	// El metodo OnTriggerExit2D se ejecuta cuando el collider de otro objeto deja de
	// interactuar con el collider de el objeto al que este script pertenece.
	
	// posteriormente el metodo compara si el tag del collider del objeto es igual a : "Player"
	
	// en el caso de cumplirse asignamos a velocity del player la fuerza de salto en el eje y.
	
	void OnTriggerExit2D(Collider2D other){
		//una instancia donde comparamos si el collider del objeto es igual (==) el string o tag asignado por nosotros
		if (other.collider2D.tag == "Player") {
			// The x speed is read from this object's own Rigidbody2D, so this object needs one.
			// Only y is set to fuerzaSalto.
			player.velocity = new Vector2 (GetComponent<Rigidbody2D>().velocity.x, fuerzaSalto);
            // Invocamos el metodo win despues de 0.6 segundos
            Invoke("win", 0.6f);
		}
	}
    /// <summary>
    /// Spawns obj where this object stands, then destroys this object.
    /// </summary>
    void win (){
        Instantiate(obj, transform.position, Quaternion.identity);
        Destroy(this.gameObject);
        
    }
	
	
}
