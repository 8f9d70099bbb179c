using UnityEngine;

/// <summary>
/// Keeps up to max entities (m_entities, indexed by entity id), placed in the units of the 2D
/// screen. An entity is added at a position, can be given a copy of a GameObject that stands there,
/// and is removed with that copy. The older touch controls that drove entity touches, physics and
/// sprites (ControllerButton, ControllerJoystick) are out of the build.
/// </summary>
public class FEntityEngine {

	public FEntity[] m_entities;

	public FEntityEngine(int _maxEntities) {
		m_entities = new FEntity[Mathf.Max(_maxEntities, 0)];
	}

	/// <summary>
	/// Returns the new entity's id, or -1 when the engine is full.
	/// </summary>
	public int addEntity(Vector3 _position, bool _hasSimplePhysics) {
		for (int id=0; id<m_entities.Length; id++) {
			if (!m_entities[id].alive) {
				FEntity entity = new FEntity();
				entity.alive = true;
				entity.position = _position;
				entity.zValue = _position.z;
				entity.scale = 1f;
				entity.visualData.scale = 1f;
				entity.hasSimplePhysicsData = _hasSimplePhysics;
				m_entities[id] = entity;
				return id;
			}
		}
		return -1;
	}

	/// <summary>
	/// Removes the entity with its GameObject.
	/// </summary>
	public void removeEntity(int _id) {
		if (!isAlive(_id)) {
			return;
		}
		if (m_entities[_id].visualData.hasGameObject && m_entities[_id].visualData.gameObject != null) {
			Object.Destroy(m_entities[_id].visualData.gameObject);
		}
		m_entities[_id] = new FEntity();
	}

	/// <summary>
	/// Gives the entity a copy of _gameObject named _name, at the entity's position with _initialScale.
	/// </summary>
	public void createEntityGameObject(int _id, GameObject _gameObject, float _initialScale, string _name) {
		if (!isAlive(_id) || _gameObject == null) {
			return;
		}
		if (m_entities[_id].visualData.hasGameObject && m_entities[_id].visualData.gameObject != null) {
			Object.Destroy(m_entities[_id].visualData.gameObject);
		}
		GameObject copy = Object.Instantiate(_gameObject) as GameObject;
		copy.name = _name;
		copy.transform.localPosition = m_entities[_id].position;
		copy.transform.localScale = Vector3.one * (_initialScale * m_entities[_id].visualData.scale);

		m_entities[_id].visualData.gameObject = copy;
		m_entities[_id].visualData.gameObjectInitialScale = _initialScale;
		m_entities[_id].visualData.hasGameObject = true;
		m_entities[_id].hasVisualData = true;
	}

	private bool isAlive(int _id) {
		return _id >= 0 && _id < m_entities.Length && m_entities[_id].alive;
	}
}
