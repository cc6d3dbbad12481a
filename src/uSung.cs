/*
 * Fires bullets from pointShoot while GameManager flags allow. One timer fires leftward bullets
 * and another fires downward bullets rotated 90 degrees, each every 0.8 s, and both stop once
 * either player is gone. The flags are set elsewhere, for example by yellowLock when a lock opens
 * or toggles.
 */
using UnityEngine;

public class uSung : MonoBehaviour
{
    public GameObject bullet;//thay đạn
    public Transform pointShoot;//vị trí bắn
    public float time, time1;
    public redPlayer _redPlayer;
    public bluePlayer _bluePlayer;
    void Start()
    {
        _redPlayer=GameObject.Find("redPlayer").GetComponent<redPlayer>();
        _bluePlayer=GameObject.Find("bluePlayer").GetComponent<bluePlayer>();
    }

    // Update is called once per frame
    void Update()
    {
        if(_redPlayer==null || _bluePlayer==null){
            return;
        }
        if (GameManager.instance.checkUSungShoot)//bắn độc đạo
        {
            // Each timer advances only while its flag is set and is not reset when the flag
            // clears, so a paused timer resumes where it stopped.
            time += Time.deltaTime;
            if (time >= 0.8f)
            {
                shoot();
                time = 0f;
            }
        }
        if(GameManager.instance.checkUSungShootLoop){//bắn loop
            time1 += Time.deltaTime;//bắn loop
            if(time1>=0.8f){
                shoot1();
                time1=0f;
            }
        }
    }
    void shoot()
    {
        GameObject _bullet = Instantiate(bullet, pointShoot.position, Quaternion.identity);
        AudioControl.Instance.OpenSound("shoot");
        _bullet.GetComponent<bullet>().dir = Vector2.left;//bắn sang trái

    }
    void shoot1()
    {
        GameObject _bullet = Instantiate(bullet, pointShoot.position, Quaternion.Euler(0,0f,90f));
        AudioControl.Instance.OpenSound("shoot");
        _bullet.GetComponent<bullet>().dir = Vector2.down;//bắn loop 

    }
}
