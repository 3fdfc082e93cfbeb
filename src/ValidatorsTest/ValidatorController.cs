using System.Collections.Generic;
using System.ComponentModel;

namespace ValidatorsTest
{
    /// <summary>
    /// Группирует валидаторы, чтобы форма проверяла их все сразу
    /// </summary>
    public class ValidatorController : Component
    {
        /// <summary>
        /// Зарегистрированные валидаторы
        /// </summary>
        private List<IValidator> validators = new List<IValidator>();

        public void Add(IValidator validator)
        {
            validators.Add(validator);
        }

        public void Remove(IValidator validator)
        {
            validators.Remove(validator);
        }

        /// <summary>
        /// Проверяет все валидаторы и выделяет каждый невалидный контрол
        /// </summary>
        /// <returns>true, если валидны все</returns>
        public bool IsValid()
        {
            bool valid = true;
            foreach (IValidator validator in validators)
            {
                if (!validator.IsValid())
                {
                    validator.SelectInvalid();
                    valid = false;
                }
            }
            return valid;
        }
    }
}
