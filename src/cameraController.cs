/*
 * Follows two players with the main camera: each frame it moves the camera to a point between
 * them, then, for build indices 2 to 7, clamps this object's x to a per-scene range and pins y and
 * z. Update picks the centring rule by scene: build index 7 uses the true midpoint, and every
 * other scene divides the summed y by 3 instead of 2, giving two thirds of the average height. The
 * computed middle is kept in a field because the clamping step reuses its y.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DarkTonic.MasterAudio;
public class cameraController : MonoBehaviour
{
    public Transform player1, player2; // 2 nhân vật
    /// <summary>
    /// Smallest half-height the size calculation allows; Start overwrites any inspector value with
    /// 3.6.
    /// </summary>
    public float minSizeY;// set lại kích thước nhỏ nhất mmà cameraMain được phóng to ra
    public Vector3 middle;// vị trí ở giữa
    void Start()
    {
        minSizeY = 3.6f;
         transform.position = new Vector3(0f, 0f, -10f);
        
    }
    void SetCameraPos()
    {
        // redPlayer destroys its own object on death, and from then on the camera stays where it
        // last was.
        if (player1 == null || player2 == null){
            return;
        }
        middle.x = (player1.position.x + player2.position.x) * 0.5f;
        // Example: players at y 1 and 2 give middle.y 1, not the 1.5 midpoint.
        middle.y = (player1.position.y + player2.position.y) / 3f;
        middle.z = (player1.position.z + player2.position.z) * 0.5f;
        Camera.main.transform.position = new Vector3(middle.x, middle.y, Camera.main.transform.position.z);
    }
    void setCameraPosLv6(){
        if (player1 == null || player2 == null){
            return;
        }
        middle.x = (player1.position.x + player2.position.x) * 0.5f;
        middle.y = (player1.position.y + player2.position.y) * 0.5f;
        middle.z = (player1.position.z + player2.position.z) * 0.5f;
        Camera.main.transform.position = new Vector3(middle.x, middle.y, Camera.main.transform.position.z);
    }
    /// <summary>
    /// Picks an orthographic size that fits both players while showing at least minSizeY
    /// half-height, turning the horizontal gap into a height through the aspect ratio. Example on
    /// 1920x1080 with minSizeY 3.6: minSizeX is 6.4, and players 20 apart in x and 2 apart in y
    /// give max(1, 10*1080/1920 = 5.625, 3.6) = 5.625.
    /// </summary>
    void SetCameraSize()
    {
        float minSizeX = minSizeY * Screen.width / Screen.height;
        float tempViewDistanceX = Mathf.Abs(player1.position.x - player2.position.x) * 0.5f;
        float tempViewDistanceY = Mathf.Abs(player1.position.y - player2.position.y) * 0.5f;
        float tempSizeX = Mathf.Max(tempViewDistanceX, minSizeX);
         Camera.main.orthographicSize = Mathf.Max(tempViewDistanceY, tempSizeX * Screen.height / Screen.width, minSizeY);

    }
    void Update()
    {
        // The follow step runs first, so the clamps below correct the position within the same
        // frame.
        if(SceneManager.GetActiveScene().buildIndex !=7){
            SetCameraPos();
        }
        else{
             setCameraPosLv6();
        }
        // Each branch keeps this object's x between -0.4 and a right edge set per scene and sets y
        // to middle.y and z to -10, so a clamp overrides the follow step. Scenes outside 2 to 7
        // are not clamped. Example in scene 2: x 20 becomes 18.
        if (SceneManager.GetActiveScene().buildIndex == 2)
        {
            //khóa camera phạm vi là...
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, -0.4f, 18f), middle.y, -10f);
        }
         if (SceneManager.GetActiveScene().buildIndex == 3)
        {
            //khóa camera phạm vi là...
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, -0.4f, 12.36f), middle.y, -10f);
            
        }
         if (SceneManager.GetActiveScene().buildIndex == 4)
        {
            //khóa camera phạm vi là...
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, -0.4f, 19f), middle.y, -10f);
            
        }
        if (SceneManager.GetActiveScene().buildIndex == 5)
        {
            //khóa camera phạm vi là...
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, -0.4f, 31.9f), middle.y, -10f);
            
        }
        if (SceneManager.GetActiveScene().buildIndex == 6)
        {
            //khóa camera phạm vi là...
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, -0.4f, 36f), middle.y, -10f);
            
        }
        if (SceneManager.GetActiveScene().buildIndex == 7)
        {
            //khóa camera phạm vi là...
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, -0.4f, 84f), middle.y, -10f);
            
        }
    }
}
