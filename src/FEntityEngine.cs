using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps up to max entities (m_entities, indexed by entity id). Each update, T2D.update included,
/// it gives TouchManager2D's touches to the logic of every entity with a touch rect, calls
/// BasicEntity.update, moves entities with simple physics, reports overlapping collision zones
/// through BasicEntity.handleCollision, and keeps each entity's sprites and GameObject at its
/// position. Positions are in the units of the 2D screen (0,0 at its centre); a touch rect is
/// centred on the entity and measured in screen pixels.
/// </summary>
public class FEntityEngine {

	public FEntity[] m_entities;

	int m_maxEntities;
	Camera m_camera;
	GameObject m_root; // Entity GameObjects are its children, placed like a SpriteEngine's mesh.

	private static List<FEntityEngine> m_engines = new List<FEntityEngine>();

	public FEntityEngine(int _maxEntities, Camera _camera) {
		m_maxEntities = Mathf.Max(_maxEntities, 0);
		m_entities = new FEntity[m_maxEntities];
		m_camera = _camera;
		m_engines.Add(this);
	}

	/// <summary>
	/// Updates every engine; _touchesUpdated tells that TouchManager2D.update ran this frame.
	/// </summary>
	public static void updateEngines(bool _touchesUpdated) {
		foreach (FEntityEngine engine in m_engines.ToArray()) {
			engine.update(_touchesUpdated);
		}
	}

	public void update(bool _touchesUpdated) {
		if (_touchesUpdated) {
			for (int i=0; i<m_maxEntities; i++) {
				if (m_entities[i].alive && m_entities[i].hasTouchData && m_entities[i].hasLogicObject) {
					handleTouches(i);
				}
			}
		}

		for (int i=0; i<m_maxEntities; i++) {
			if (m_entities[i].alive && m_entities[i].hasLogicObject) {
				BasicEntity basicEntity = m_entities[i].logicObject as BasicEntity;
				if (basicEntity != null) {
					basicEntity.update();
				}
			}
		}

		for (int i=0; i<m_maxEntities; i++) {
			if (m_entities[i].alive && m_entities[i].hasSimplePhysicsData) {
				updatePhysics(i);
			}
		}

		handleCollisions();

		if (m_root != null) {
			SpriteEngine.placeInFrontOfCamera(m_root.transform, m_camera);
		}
		for (int i=0; i<m_maxEntities; i++) {
			if (m_entities[i].alive) {
				pruneAnchors(i);
				updateGameObject(i);
			}
		}
	}

	/// <summary>
	/// Removes every entity and stops updating this engine.
	/// </summary>
	public void destroy() {
		for (int i=0; i<m_maxEntities; i++) {
			removeEntity(i);
		}
		if (m_root != null) {
			Object.Destroy(m_root);
		}
		m_root = null;
		m_engines.Remove(this);
	}

	public int addEntity() {
		return addEntity(Vector3.zero, false);
	}

	/// <summary>
	/// Returns the new entity's id, or -1 when the engine is full. With _hasSimplePhysics the entity
	/// moves by the velocity of its simplePhysicsData.
	/// </summary>
	public int addEntity(Vector3 _position, bool _hasSimplePhysics) {
		for (int id=0; id<m_maxEntities; id++) {
			if (!m_entities[id].alive) {
				FEntity entity = new FEntity();
				entity.alive = true;
				entity.position = _position;
				entity.zValue = _position.z;
				entity.scale = 1f;
				entity.visualData.scale = 1f;
				entity.visualData.color = Color.white;
				entity.touchData.fingerId = -1;
				entity.hasSimplePhysicsData = _hasSimplePhysics;
				entity.simplePhysicsData.weight = 1f;
				m_entities[id] = entity;
				return id;
			}
		}
		return -1;
	}

	/// <summary>
	/// Removes the entity with its sprites and GameObject.
	/// </summary>
	public void removeEntity(int _id) {
		if (!isAlive(_id)) {
			return;
		}
		pruneAnchors(_id);
		for (int i=0; i<m_entities[_id].visualData.anchorCount; i++) {
			FEntityAnchorSprite anchor = m_entities[_id].visualData.anchorList[i];
			anchor.engine.removeSprite(anchor.anchorId);
		}
		if (m_entities[_id].visualData.hasGameObject && m_entities[_id].visualData.gameObject != null) {
			Object.Destroy(m_entities[_id].visualData.gameObject);
		}
		m_entities[_id] = new FEntity();
	}

	/// <summary>
	/// Gives the entity its logic, which learns its id and engine; a BasicEntity is then initialised.
	/// </summary>
	public void initEntityLogic(int _id, IEntityLogic _logic) {
		if (!isAlive(_id)) {
			return;
		}
		m_entities[_id].logicObject = _logic;
		m_entities[_id].hasLogicObject = _logic != null;
		if (_logic == null) {
			return;
		}
		_logic.entityId = _id;
		_logic.entityEngine = this;
		BasicEntity basicEntity = _logic as BasicEntity;
		if (basicEntity != null) {
			basicEntity.init();
		}
	}

	/// <summary>
	/// Scales the entity's sprites and GameObject.
	/// </summary>
	public void setEntityVisualScale(int _id, float _scale) {
		if (!isAlive(_id)) {
			return;
		}
		m_entities[_id].visualData.scale = _scale;
		pruneAnchors(_id);
		for (int i=0; i<m_entities[_id].visualData.anchorCount; i++) {
			FEntityAnchorSprite anchor = m_entities[_id].visualData.anchorList[i];
			anchor.engine.setSpriteScale(anchor.anchorId, _scale);
		}
		updateGameObject(_id);
	}

	/// <summary>
	/// Moves the entity; its sprites move with it.
	/// </summary>
	public void setEntityPosition(int _id, Vector3 _position) {
		if (!isAlive(_id)) {
			return;
		}
		Vector3 move = _position - m_entities[_id].position;
		m_entities[_id].position = _position;
		m_entities[_id].zValue = _position.z;
		pruneAnchors(_id);
		for (int i=0; i<m_entities[_id].visualData.anchorCount; i++) {
			FEntityAnchorSprite anchor = m_entities[_id].visualData.anchorList[i];
			anchor.engine.setSpritePosition(anchor.anchorId, move, true);
		}
		updateGameObject(_id);
	}

	/// <summary>
	/// The entity gets touches inside a rect of _dimensions pixels centred on it. With
	/// _consumeTouches a touch it takes is marked consumed, and entities after it skip that touch.
	/// </summary>
	public void setEntityTouchRect(int _id, Vector2 _dimensions, bool _consumeTouches) {
		if (!isAlive(_id)) {
			return;
		}
		m_entities[_id].hasTouchData = true;
		m_entities[_id].touchData.dimensions = _dimensions;
		m_entities[_id].touchData.consumeTouches = _consumeTouches;
	}

	/// <summary>
	/// Adds a sprite to _spriteEngine at _position from the entity; it moves, scales and is removed
	/// with the entity. Returns the sprite id, or -1 when the sprite engine is full.
	/// </summary>
	public int createEntitySprite(int _id, SpriteEngine _spriteEngine, Vector3 _position, T2DSpriteFrame _frame) {
		if (!isAlive(_id) || _spriteEngine == null) {
			return -1;
		}
		// Drop sprites removed elsewhere first, as the new sprite may take the same id.
		pruneAnchors(_id);
		Vector3 pos = m_entities[_id].position + _position;
		int spriteId = _spriteEngine.addSprite(pos.x, pos.y, pos.z, _frame);
		if (spriteId < 0) {
			return -1;
		}
		_spriteEngine.setSpriteScale(spriteId, m_entities[_id].visualData.scale);

		if (m_entities[_id].visualData.anchorList == null) {
			m_entities[_id].visualData.anchorList = new FEntityAnchorSprite[2];
		} else if (m_entities[_id].visualData.anchorCount == m_entities[_id].visualData.anchorList.Length) {
			System.Array.Resize(ref m_entities[_id].visualData.anchorList, m_entities[_id].visualData.anchorCount * 2);
		}
		FEntityAnchorSprite anchor = new FEntityAnchorSprite();
		anchor.anchorId = spriteId;
		anchor.engine = _spriteEngine;
		m_entities[_id].visualData.anchorList[m_entities[_id].visualData.anchorCount] = anchor;
		m_entities[_id].visualData.anchorCount++;
		m_entities[_id].hasVisualData = true;
		return spriteId;
	}

	/// <summary>
	/// Gives the entity a copy of _gameObject named _name, whose mesh is in 2D screen units; it sits
	/// at the entity's position with _initialScale times the visual scale.
	/// </summary>
	public void createEntityGameObject(int _id, GameObject _gameObject, float _initialScale, string _name) {
		if (!isAlive(_id) || _gameObject == null) {
			return;
		}
		if (m_entities[_id].visualData.hasGameObject && m_entities[_id].visualData.gameObject != null) {
			Object.Destroy(m_entities[_id].visualData.gameObject);
		}
		if (m_root == null) {
			m_root = new GameObject("FEntityEngine");
			Object.DontDestroyOnLoad(m_root);
			SpriteEngine.placeInFrontOfCamera(m_root.transform, m_camera);
		}
		GameObject copy = Object.Instantiate(_gameObject) as GameObject;
		copy.name = _name;
		copy.transform.SetParent(m_root.transform, false);

		m_entities[_id].visualData.gameObject = copy;
		m_entities[_id].visualData.gameObjectInitialScale = _initialScale;
		m_entities[_id].visualData.hasGameObject = true;
		m_entities[_id].hasVisualData = true;
		updateGameObject(_id);
	}


	// PRIVATE
	private bool isAlive(int _id) {
		return _id >= 0 && _id < m_maxEntities && m_entities[_id].alive;
	}

	/// <summary>
	/// Forgets sprites that their engine no longer has (removed by their owner).
	/// </summary>
	private void pruneAnchors(int _id) {
		int kept = 0;
		for (int i=0; i<m_entities[_id].visualData.anchorCount; i++) {
			FEntityAnchorSprite anchor = m_entities[_id].visualData.anchorList[i];
			if (anchor.anchorId >= 0 && anchor.anchorId < anchor.engine.m_sprites.Length && anchor.engine.m_sprites[anchor.anchorId].alive) {
				m_entities[_id].visualData.anchorList[kept] = anchor;
				kept++;
			}
		}
		m_entities[_id].visualData.anchorCount = kept;
	}

	private void updateGameObject(int _id) {
		if (!m_entities[_id].visualData.hasGameObject) {
			return;
		}
		GameObject gameObject = m_entities[_id].visualData.gameObject;
		if (gameObject == null) {
			m_entities[_id].visualData.hasGameObject = false;
			return;
		}
		gameObject.transform.localPosition = m_entities[_id].position;
		gameObject.transform.localRotation = Quaternion.Euler(m_entities[_id].rotation);
		gameObject.transform.localScale = Vector3.one * (m_entities[_id].visualData.gameObjectInitialScale * m_entities[_id].visualData.scale);
	}

	/// <summary>
	/// An entity follows one finger at a time: the one that pressed inside it or rolled into it,
	/// until that finger ends.
	/// </summary>
	private void handleTouches(int _id) {
		Vector2 center = new Vector2(Screen.width * 0.5f + m_entities[_id].position.x * Lantalin.screenScaleFactor,
			Screen.height * 0.5f + m_entities[_id].position.y * Lantalin.screenScaleFactor);

		for (int i=0; i<TouchManager2D.touchAmount; i++) {
			if (!m_entities[_id].alive || !m_entities[_id].hasTouchData) {
				return;
			}
			int finger = TouchManager2D.touches[i].fingerId;
			int trackedFinger = m_entities[_id].touchData.fingerId;
			if (trackedFinger >= 0 && finger != trackedFinger) {
				continue;
			}
			if (TouchManager2D.touches[i].wasConsumed) {
				continue;
			}

			bool inside = TouchManager2D.isTouchInside(i, center, m_entities[_id].touchData.dimensions);
			TouchPhase phase = TouchManager2D.touches[i].phase;
			bool handled = true;

			if (phase == TouchPhase.Began) {
				if (inside) {
					m_entities[_id].touchData.fingerId = finger;
					m_entities[_id].touchData.contactStartedInside = true;
					m_entities[_id].touchData.wasInside = true;
					sendTouch(_id, TouchEventType.press, i);
				} else {
					handled = false;
				}
			} else if (phase == TouchPhase.Ended || phase == TouchPhase.Canceled) {
				if (trackedFinger >= 0) {
					m_entities[_id].touchData.fingerId = -1;
					sendTouch(_id, inside ? TouchEventType.release : TouchEventType.releaseOutside, i);
				} else {
					handled = false;
				}
			} else if (trackedFinger < 0) {
				if (inside) {
					m_entities[_id].touchData.fingerId = finger;
					m_entities[_id].touchData.contactStartedInside = false;
					m_entities[_id].touchData.wasInside = true;
					sendTouch(_id, TouchEventType.rollIn, i);
				} else {
					handled = false;
				}
			} else {
				if (inside != m_entities[_id].touchData.wasInside) {
					m_entities[_id].touchData.wasInside = inside;
					sendTouch(_id, inside ? TouchEventType.rollIn : TouchEventType.rollOut, i);
				}
				if (phase == TouchPhase.Moved && isAlive(_id)) {
					sendTouch(_id, TouchEventType.move, i);
				}
			}

			if (handled && isAlive(_id) && m_entities[_id].touchData.consumeTouches) {
				TouchManager2D.touches[i].wasConsumed = true;
			}
		}

		// The finger went without an end.
		if (isAlive(_id) && m_entities[_id].touchData.fingerId >= 0 && TouchManager2D.getTouchIdWithFingerId(m_entities[_id].touchData.fingerId) < 0) {
			m_entities[_id].touchData.fingerId = -1;
			sendTouch(_id, TouchEventType.releaseOutside, -1);
		}
	}

	/// <summary>
	/// _touchId is the touch's index in TouchManager2D.touches (-1 when it is gone).
	/// </summary>
	private void sendTouch(int _id, TouchEventType _type, int _touchId) {
		if (isAlive(_id) && m_entities[_id].hasLogicObject) {
			m_entities[_id].logicObject.handleTouch(_type, m_entities[_id].touchData.contactStartedInside, _touchId);
		}
	}

	private void updatePhysics(int _id) {
		float deltaTime = Time.deltaTime;
		if (m_entities[_id].simplePhysicsData.affectedByGravity) {
			m_entities[_id].simplePhysicsData.velocity += Physics.gravity * deltaTime;
		}
		m_entities[_id].simplePhysicsData.velocity *= Mathf.Clamp01(1f - m_entities[_id].simplePhysicsData.dampValue * deltaTime);
		Vector3 velocity = m_entities[_id].simplePhysicsData.velocity;
		if (velocity != Vector3.zero) {
			setEntityPosition(_id, m_entities[_id].position + velocity * deltaTime);
		}
	}

	/// <summary>
	/// Tells both entities of each pair whose collision zones overlap (circles, scaled and turned with
	/// the entity) when they share a mask bit, neither response is disabled, and not both are
	/// environment. The int is the index of the entity's own zone.
	/// </summary>
	private void handleCollisions() {
		for (int a=0; a<m_maxEntities; a++) {
			if (!canCollide(a)) {
				continue;
			}
			updateZones(a);
			for (int b=a + 1; b<m_maxEntities; b++) {
				if (!canCollide(a)) {
					break;
				}
				if (!canCollide(b)) {
					continue;
				}
				if ((m_entities[a].collisionData.collisionMask & m_entities[b].collisionData.collisionMask) == 0) {
					continue;
				}
				if (m_entities[a].collisionData.collisionType == ColType.environment && m_entities[b].collisionData.collisionType == ColType.environment) {
					continue;
				}
				float reach = (m_entities[a].collisionData.bbRad * m_entities[a].scale) + (m_entities[b].collisionData.bbRad * m_entities[b].scale);
				if (m_entities[a].collisionData.bbRad > 0 && m_entities[b].collisionData.bbRad > 0 && (m_entities[a].position - m_entities[b].position).sqrMagnitude > reach * reach) {
					continue;
				}
				updateZones(b);
				collideZones(a, b);
			}
		}
	}

	private bool canCollide(int _id) {
		return m_entities[_id].alive && m_entities[_id].hasSimpleCollisionData && m_entities[_id].collisionData.collisionResponse != CollisionResponse.disabled && m_entities[_id].collisionData.collisionZoneCount > 0;
	}

	private void updateZones(int _id) {
		Quaternion rotation = Quaternion.Euler(m_entities[_id].rotation);
		for (int z=0; z<m_entities[_id].collisionData.collisionZoneCount; z++) {
			m_entities[_id].collisionData.collisionZones[z].rotatedLocalPos = rotation * (m_entities[_id].collisionData.collisionZones[z].localPos * m_entities[_id].scale);
		}
	}

	private void collideZones(int _a, int _b) {
		for (int za=0; za<m_entities[_a].collisionData.collisionZoneCount; za++) {
			for (int zb=0; zb<m_entities[_b].collisionData.collisionZoneCount; zb++) {
				if (!canCollide(_a) || !canCollide(_b)) {
					return;
				}
				FCollisionZone zoneA = m_entities[_a].collisionData.collisionZones[za];
				FCollisionZone zoneB = m_entities[_b].collisionData.collisionZones[zb];
				Vector3 posA = m_entities[_a].position + zoneA.rotatedLocalPos;
				Vector3 posB = m_entities[_b].position + zoneB.rotatedLocalPos;
				float radiusA = zoneA.radius * m_entities[_a].scale;
				float radiusB = zoneB.radius * m_entities[_b].scale;
				Vector3 between = posA - posB;
				float distance = between.magnitude;
				if (distance >= radiusA + radiusB) {
					continue;
				}
				Vector3 normal = distance > 0 ? between / distance : Vector3.up;

				FCollision collision = new FCollision();
				collision.position = posB + normal * radiusB;
				collision.impulse = radiusA + radiusB - distance;
				collision.normal = normal;
				collision.collidedWithId = _b;
				sendCollision(_a, collision, za);

				collision.normal = -normal;
				collision.collidedWithId = _a;
				sendCollision(_b, collision, zb);
			}
		}
	}

	private void sendCollision(int _id, FCollision _collision, int _zone) {
		if (isAlive(_id) && m_entities[_id].hasLogicObject) {
			BasicEntity basicEntity = m_entities[_id].logicObject as BasicEntity;
			if (basicEntity != null) {
				basicEntity.handleCollision(_collision, _zone);
			}
		}
	}

}
