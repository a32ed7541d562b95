using UnityEngine;

// Granatwerfer: arbeitet wie law (Munition "m79ammo", schiesst die grenade)
public class m79 : law {

}
