/*
 * Lets the player drag a number block on a grid whose cells sit 2 world units apart, with x
 * running from 0 to 2*(gameSize-1) and y from 0 down to -2*(gameSize-1). Update reads the mouse. A
 * press on a movable block arms a drag, holding the button previews the path with dots through
 * drawDots, and releasing it sets a velocity in the dominant direction and raises the shared
 * LevelGenerator moving flag. FixedUpdate and the board-edge test then halt the block through
 * stopMovement, which snaps it to whole coordinates and reports the move. OnTriggerEnter2D merges
 * two Number blocks by comparing their sum with LevelGenerator.gameType.
 */
using UnityEngine;

public class BlockScript : MonoBehaviour
{
	private const int TOP = 0;
	private const int DOWN = 1;
	private const int RIGHT = 2;
	private const int LEFT = 3;
	/// <summary>
	/// True while this block overlaps a Platform-tagged trigger; while it is set, leaving the board
	/// bounds does not stop the block.
	/// </summary>
	private bool insideTrigger = false;
        public AudioClip goodMoveSound;
	public AudioClip badMoveSound;
	public AudioClip completeSound;
	private Animator anim;
	private int gameSize;
	private int gameType;
	/// <summary>
	/// True from a press on this movable block until the button is released; it gates both the
	/// preview and the release branches.
	/// </summary>
	private bool move = false;
	public GameObject LevelGen;
	/// <summary>
	/// Number of filled slots in dots; clearDots destroys exactly that many and then resets it.
	/// </summary>
	private int counter = 0;
	private int speed = 15;
	private LevelGenerator levGen;
	/*
		the speed order of moving o board is:
		up,down,right,left
		*/
	private Vector2[] direction = new Vector2[4];
	/// <summary>
	/// -1 when the block is still, otherwise the direction index of the current slide;
	/// OnTriggerEnter2D uses it to tell the moving block from the stationary one.
	/// </summary>
	public int isMoving = -1;
	private GameObject[] dots = new GameObject[LevelGenerator.gameSize * 4];
	private Vector2 start = new Vector2 (0, 0);
	private Vector2 stop = new Vector2 (0, 0);
	/// <summary>
	/// Direction whose preview is currently drawn; 5 matches no direction, so the next drag past
	/// the threshold always redraws.
	/// </summary>
	private int lastDirection = 5;
	/// <summary>
	/// Where the block rested before the current slide; it is passed to registerMove as the move's
	/// origin and updated in stopMovement.
	/// </summary>
	private Vector2 currentPosition;
	// Use this for initialization
	void Start ()
	{
		levGen = GameObject.Find ("LevelGen").GetComponent<LevelGenerator> ();
		gameType = LevelGenerator.gameType;
		gameSize = LevelGenerator.gameSize; 
		// With speed 15, each entry is an axis vector of 15 world units per second, e.g. DOWN is
		// (0, -15).
		direction [TOP] = new Vector2 (0, speed);
		direction [DOWN] = new Vector2 (0, -speed);
		direction [RIGHT] = new Vector2 (speed, 0);
		direction [LEFT] = new Vector2 (-speed, 0);
		isMoving = -1;
		anim = GetComponent<Animator> ();
		currentPosition = transform.position;
	}

	void Update ()
	{
		Vector2 position = transform.position;
		//start point
		if (Input.GetMouseButtonDown (0) && isMoving == -1 && levGen.moving == false) {
			Vector3 v3 = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			start = new Vector2 (v3.x, v3.y);
			// The drag arms only when the collider under the press point is this block's own and
			// BlockType allows movement.
			if (collider2D == Physics2D.OverlapPoint (start) && GetComponent<BlockType> ().checkIfMovable ()) {
				move = true;   
				// Sound plays unless a soundStatus other than 1 is stored, since PlayerPrefs
				// returns the default 1 when nothing is stored.
				if(PlayerPrefs.GetInt("soundStatus",1) == 1)
                        		GetComponent<AudioSource>().PlayOneShot(goodMoveSound);
			}
		}

		if (Input.GetMouseButton (0) && move) {
			anim.SetBool ("pressed", true);
			Vector3 v3 = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			stop = new Vector2 (v3.x, v3.y);
			float dX = stop.x - start.x;
			float dY = stop.y - start.y;
			// The larger of |dX| and |dY| picks the axis, and 1 world unit is the dead zone. For
			// example, dX = 2.5 and dY = -0.4 previews RIGHT, while dX = 0.8 shows nothing. The
			// lastDirection test redraws only when the direction changes, not on every frame.
			if (Mathf.Abs (dX) > Mathf.Abs (dY)) {
				if (dX > 1 && lastDirection != RIGHT) {
					clearDots ();
					drawDots (RIGHT, transform.position);
					lastDirection = RIGHT;

				} else if (dX < -1 && lastDirection != LEFT) {
					clearDots ();
					drawDots (LEFT, transform.position);
					lastDirection = LEFT;
					
				}
			} else if (dY > 1 && lastDirection != TOP) {
				clearDots ();
				drawDots (TOP, transform.position);
				lastDirection = TOP;
			} else if (dY < -1 && lastDirection != DOWN) {
				clearDots ();
				drawDots (DOWN, transform.position);
				lastDirection = DOWN;
			}
		}
		//drag and directions
		if (Input.GetMouseButtonUp (0) && move) {
			// Reset so that the next drag draws its preview afresh.
			lastDirection = 5;
			clearDots ();
			Vector3 v3 = Camera.main.ScreenToWorldPoint (Input.mousePosition);

			stop = new Vector2 (v3.x, v3.y);
			float dX = stop.x - start.x;
			float dY = stop.y - start.y;
			// Same axis and threshold rule as the preview; a release within 1 unit on both axes
			// sets no velocity and leaves isMoving at -1, yet the drag is still disarmed below.
			if (Mathf.Abs (dX) > Mathf.Abs (dY)) {
				if (dX > 1) {
					Debug.Log ("RIGHT");
					rigidbody2D.velocity = direction [RIGHT];
					isMoving = RIGHT;
					levGen.moving = true;
				} else if (dX < -1) {
					Debug.Log ("LEFT");
					rigidbody2D.velocity = direction [LEFT];
					isMoving = LEFT;
					levGen.moving = true;
				}

			} else if (dY > 1) {
				Debug.Log ("TOP");
				rigidbody2D.velocity = direction [TOP];
				isMoving = TOP;
				levGen.moving = true;
			} else if (dY < -1) {
				Debug.Log ("DOWN");
				rigidbody2D.velocity = direction [DOWN];
				isMoving = DOWN;
				levGen.moving = true;
			}
			move = false;
			anim.SetBool ("pressed",false);
		}
		
		// Board bounds: for gameSize 4, x must stay within [0, 6] and y within [-6, 0]. Past them
		// the block is stopped and snapped, unless it is over a platform.
		if (position.y > 0 || position.x < 0 || position.y < -2 * (gameSize - 1) || position.x > 2 * (gameSize - 1)) {
			if (!insideTrigger) {
				stopMovement ();
			}
		}
	}
 	void FixedUpdate(){
		 if (isMoving >= 0) {
                        // Each case casts a line from 1.05 to 1.5 units ahead of the centre along
                        // the travel direction, so only something just ahead is found.
                        RaycastHit2D hit = new RaycastHit2D();
			switch (isMoving) {
			case TOP:
                                hit = Physics2D.Linecast(new Vector2(transform.position.x, transform.position.y + 1.05f),
                                new Vector2(transform.position.x, transform.position.y + 1.5f ));
				break;
			case DOWN:
				hit = Physics2D.Linecast(new Vector2(transform.position.x, transform.position.y - 1.05f),
				new Vector2(transform.position.x, transform.position.y - 1.5f ));
				break;
			case RIGHT:
				hit = Physics2D.Linecast (new Vector2 (transform.position.x + 1.05f, transform.position.y),
			                          new Vector2 (transform.position.x + 1.5f, transform.position.y));
				break;
			case LEFT:
				hit = Physics2D.Linecast (new Vector2 (transform.position.x - 1.05f, transform.position.y),
			                          new Vector2 (transform.position.x - 1.5f, transform.position.y));
				break;
			}
			// A Blockade-tagged block halts at anything except itself or a Platform; any other
			// block halts only at a Blockade other than itself. Merges between Number blocks are
			// left to the trigger handler.
			if (hit) {
				if (tag == "Blockade" && hit.transform.name != name && hit.transform.tag != "Platform") {
					stopMovement ();
				} else if (hit.transform.tag == "Blockade" && hit.transform.name != name) {
					stopMovement ();
				}
			}
		}      
	}

	void OnTriggerEnter2D(Collider2D other){
		// The sum of the two values is compared with gameType. Below it, the blocks merge into the
		// sum. Equal to it, they become a finished block of type sum + 10. Above it, the move is
		// recorded and undone.
		if (other.gameObject.tag == "Number") {
			int currentNum = GetComponent<BlockType> ().getBlockType ();
			int otherNum = other.GetComponent<BlockType> ().getBlockType ();
			int sum = currentNum + otherNum;
			if (sum < gameType) {
				// Destroy takes effect after the current frame, so this object's components and
				// fields can still be read below.
				Destroy (gameObject);
 				// The stationary block spawns the merged block at its own position and under its
 				// own name; the moving block only records its move from currentPosition to the
 				// other block's position.
 				if (GetComponent<BlockScript> ().isMoving == -1) {
                        		GameObject CurBlock = Instantiate(Resources.Load ("NumberBlock")) as GameObject;
                        		CurBlock.GetComponent<BlockType> ().setBlockType (sum);
                        		CurBlock.name = name;
                        		CurBlock.transform.position = (Vector2)transform.position;
                        		levGen.updateRef (CurBlock);
                		} else {
					levGen.registerMove (currentPosition, other.transform.position, sum);
				}				
				// A zero sum, e.g. 3 and -3, goes to checkIfWin; a spawned block of type 0
				// destroys itself in setBlockType's default case.
				if (sum == 0) {
					levGen.checkIfWin (gameObject.name, other.name);
				}
			} else if (sum == gameType) {
				Destroy (gameObject);
				if (GetComponent<BlockScript> ().isMoving == -1) {
					GameObject CurBlock = Instantiate(Resources.Load ("NumberBlock")) as GameObject;
					CurBlock.name = name;
					CurBlock.GetComponent<BlockType> ().setBlockType (sum+10);
					CurBlock.transform.position = (Vector2)transform.position;
					levGen.updateRef (CurBlock);
					levGen.checkIfWin (gameObject.name, other.name);
					if(PlayerPrefs.GetInt("soundStatus",1) == 1)
						AudioSource.PlayClipAtPoint(completeSound,new Vector3(0,0,0));
				} else {
					levGen.registerMove (currentPosition, other.transform.position, sum+10);
				}
			} else if (sum > gameType) {
				levGen.registerMove (currentPosition, other.transform.position, sum + 10);
				levGen.undo ();
				if(PlayerPrefs.GetInt("soundStatus",1) == 1)
                        		AudioSource.PlayClipAtPoint(badMoveSound,new Vector3(0,0,0));
			} else if (otherNum == 404 || otherNum == 555) {
				stopMovement ();
			}
		} else if (other.tag == "Platform") {
			insideTrigger = true;
		}
	}
	void OnTriggerExit2D(Collider2D other){
		if (other.tag == "Platform") {
			insideTrigger = false;
		}
	}
	/// <summary>
	/// Casts a ray on the Blocks layer from just beyond this block's side along dir, for up to 15
	/// units. If it hits another object, range becomes the distance halved and rounded, which is
	/// the number of cells to that object: from y = -6 to a hit at y = 0, range is 3 and dots go at
	/// y = -4 and -2. With no hit, range stays gameSize. Dots are placed only inside the board, and
	/// counter keeps growing across recursive calls so that clearDots removes every one.
	/// </summary>
	private void drawDots(int dir, Vector2 pos)
	{
		// Cleared here so that only this preview's checkIfRed can raise it.
		levGen.redMove = false;
		Vector3 v3;
		RaycastHit2D hit = new RaycastHit2D();
		int range = gameSize;
		Object Original = Resources.Load ("GreenDot");
		switch (dir) {
		case TOP:
			hit = Physics2D.Raycast(new Vector2(pos.x, pos.y+1.05f),Vector2.up, 15, 1 << LayerMask.NameToLayer("Blocks"));
			if(hit && hit.transform.name != name)
			{
				range = Mathf.RoundToInt(Mathf.Abs(pos.y - hit.transform.position.y) / 2);
				if(tag == "Number" && hit.transform.tag =="Number"){
					checkIfRed(hit,gameObject);
				}
			}
			for (int i = 1; i < range; i++) {
				if (pos.y + i*2 <= 0 ) {
					dots [counter] = Instantiate (Original) as GameObject;
					v3 = new Vector3 (pos.x, pos.y + i*2, 0.3f);
					dots [counter].transform.position = v3;
					counter++;
				}
			}
			break;
		case DOWN:
			hit = Physics2D.Raycast(new Vector2(pos.x, pos.y-1.05f),-Vector2.up, 15, 1 << LayerMask.NameToLayer("Blocks"));
			if(hit && hit.transform.name != name)
			{
				range = Mathf.RoundToInt(Mathf.Abs(pos.y - hit.transform.position.y) / 2);
				if(tag == "Number" && hit.transform.tag =="Number"){
					checkIfRed(hit,gameObject);
				}
			}
			for (int i = 1; i < range; i++) {
				if (pos.y - i*2 >=  -2*(gameSize - 1)) {
					dots [counter] = Instantiate (Original) as GameObject;
					v3 = new Vector3 (pos.x, pos.y - i*2, 0.3f);
					dots [counter].transform.position = v3;
					counter++;
				}
			}
			break;
		case RIGHT:
			hit = Physics2D.Raycast(new Vector2(pos.x+1.05f, pos.y),Vector2.right, 15, 1 << LayerMask.NameToLayer("Blocks"));
			if(hit && hit.transform.name != name)
			{
				range = Mathf.RoundToInt(Mathf.Abs(pos.x - hit.transform.position.x) / 2);
				if(tag == "Number" && hit.transform.tag =="Number"){
					checkIfRed(hit,gameObject);
				}
			}
			for (int i = 1; i < range; i++) {
				if (pos.x + i*2 <= 2*(gameSize - 1)) {
					dots [counter] = Instantiate (Original) as GameObject;
					v3 = new Vector3 (pos.x + i*2, pos.y, 0.3f);
					dots [counter].transform.position = v3;
					counter++;
				}
			}
			break;
		case LEFT:
			hit= Physics2D.Raycast(new Vector2(pos.x-1.05f, pos.y),-Vector2.right, 15, 1 << LayerMask.NameToLayer("Blocks"));
			if(hit && hit.transform.name != name)
			{
				range = Mathf.RoundToInt(Mathf.Abs(pos.x - hit.transform.position.x) / 2);
				if(tag == "Number" && hit.transform.tag =="Number"){
					checkIfRed(hit,gameObject);
				}
			}
			for (int i = 1; i < range; i++) {
				if (pos.x - i*2 >= 0) {
					dots [counter] = Instantiate (Original) as GameObject;
					v3 = new Vector3 (pos.x - i*2, pos.y, 0.3f);
					dots [counter].transform.position = v3;
					counter ++;
				}
			}
			break;
		}
		// after you hit the platform
		if (hit && hit.transform.tag == "Platform") {
			int dirP = hit.transform.GetComponent<BlockType>().getBlockType();
			switch(dirP){
				case 666:
					drawDots(RIGHT, hit.transform.position);
					break;
				case 444:
					drawDots(LEFT, hit.transform.position);
					break;
				case 222:
					drawDots(DOWN, hit.transform.position);
					break;
				case 888:
					drawDots(TOP, hit.transform.position);
					break;
			}
		}
	}
	private void clearDots()
	{
		for (int i = 0; i < counter; i++) {
			Destroy (dots [i]);
		}
		counter = 0;
	}
	/// <summary>
	/// Raises levGen.redMove when the dragged block and the block it would meet sum above gameType,
	/// the same case that OnTriggerEnter2D undoes.
	/// </summary>
	private void checkIfRed(RaycastHit2D hit, GameObject current){
		int mvT = current.GetComponent<BlockType>().getBlockType();
		int hitT = hit.transform.gameObject.GetComponent<BlockType>().getBlockType();
		if (mvT + hitT > gameType) {
			levGen.redMove = true;
		}
	}
	/// <summary>
	/// Zeroes the velocity, clears isMoving and rounds the position to whole units, so (3.97,
	/// -2.03) becomes (4, -2). It then reports the origin, the new position and the type to
	/// registerMove, and makes the new position the origin of the next move.
	/// </summary>
	private void stopMovement()
	{			
		rigidbody2D.velocity = new Vector3 (0, 0);
		isMoving = -1;
		int x = Mathf.RoundToInt(transform.position.x);
		int y = Mathf.RoundToInt(transform.position.y);
		Vector2 current = new Vector2(x, y);
		transform.position = current;
		levGen.registerMove (currentPosition, current, GetComponent<BlockType> ().getBlockType ());
		if(currentPosition != current)
			currentPosition = current;
	}
}
