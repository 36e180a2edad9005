using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class NotificationTests {

	[Fact]
	public void QuesoTocadoPorElJugadorSuma10YDesaparece() {
		TextMesh marcador = null;
		Engine.Reset();
		Engine.buildList = new (string, System.Action)[] { ("InfiniteRunLvl", () => {
			var jugador = new GameObject("Personaje") { tag = "Player" };
			jugador.AddComponent<Collider2D>();
			jugador.AddComponent<Rigidbody2D>().gravityScale = 0f;
			var queso = new GameObject("Queso");
			queso.transform.position = new Vector3(2f, 0f, 0f);
			queso.AddComponent<Collider2D>().isTrigger = true;
			queso.AddComponent<Queso>();
			var puntos = new GameObject("PuntuacionRun");
			marcador = puntos.AddComponent<TextMesh>();
			puntos.AddComponent<PuntuacionRun>().marcador = marcador;
		}) };
		Engine.Load(0);
		Engine.Frame();
		Assert.Equal("0", marcador.text);
		GameObject.Find("Personaje").transform.position = new Vector3(1.5f, 0f, 0f);
		Engine.Frame();
		Assert.Equal("10", marcador.text);
		Assert.Null(GameObject.Find("Queso"));
	}
}
