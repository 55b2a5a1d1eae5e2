-- One table for each entity in EntityMetadataRegistry, with the columns it maps.

CREATE TABLE users (
    id INT AUTO_INCREMENT PRIMARY KEY,
    username VARCHAR(255),
    password_hash VARCHAR(255),
    email VARCHAR(255),
    first_name VARCHAR(255),
    last_name VARCHAR(255),
    phone_number VARCHAR(255),
    role_id INT,
    department_id INT,
    manager_id INT,
    salary DECIMAL(12,2),
    hire_date DATETIME,
    date_of_birth DATETIME,
    is_active TINYINT(1),
    created_at DATETIME,
    created_by INT,
    updated_at DATETIME,
    updated_by INT
);

CREATE TABLE roles (
    id INT AUTO_INCREMENT PRIMARY KEY,
    role_name VARCHAR(255)
);

CREATE TABLE departments (
    id INT AUTO_INCREMENT PRIMARY KEY,
    department_name VARCHAR(255)
);

CREATE TABLE doctors (
    id INT AUTO_INCREMENT PRIMARY KEY,
    name VARCHAR(255),
    specialization VARCHAR(255),
    contact_number VARCHAR(255),
    email VARCHAR(255),
    address VARCHAR(255),
    city VARCHAR(255),
    state VARCHAR(255),
    pincode VARCHAR(255),
    region_id INT,
    is_active TINYINT(1),
    date_of_birth DATE,
    date_of_anniversary DATE,
    created_at DATETIME,
    created_by INT,
    updated_at DATETIME,
    updated_by INT
);

CREATE TABLE doctor_activities (
    id INT AUTO_INCREMENT PRIMARY KEY,
    doctor_id INT,
    created_by INT,
    activity_date DATETIME,
    activity_type VARCHAR(255),
    notes VARCHAR(255),
    amount DECIMAL(12,2),
    crm_percentage INT,
    scheme INT,
    accompanying_person_id INT,
    accompanying_person_id_2 INT,
    created_at DATETIME
);

CREATE TABLE regions (
    id INT AUTO_INCREMENT PRIMARY KEY,
    region_name VARCHAR(255),
    state VARCHAR(255),
    description VARCHAR(255),
    km_distance DECIMAL(12,2),
    assigned_staff_id INT,
    is_active TINYINT(1),
    created_at DATETIME,
    created_by INT,
    updated_at DATETIME,
    updated_by INT
);

CREATE TABLE region_staff_assignments (
    id INT AUTO_INCREMENT PRIMARY KEY,
    region_id INT,
    user_id INT,
    assigned_date DATETIME
);

CREATE TABLE leave_types (
    id INT AUTO_INCREMENT PRIMARY KEY,
    leave_type_name VARCHAR(255),
    max_days_per_year INT,
    description VARCHAR(255),
    is_active TINYINT(1)
);

CREATE TABLE leave_balances (
    id INT AUTO_INCREMENT PRIMARY KEY,
    user_id INT,
    leave_type_id INT,
    year INT,
    total_leaves DECIMAL(12,2),
    used_leaves DECIMAL(12,2),
    created_at DATETIME,
    updated_at DATETIME
);

CREATE TABLE leave_applications (
    id INT AUTO_INCREMENT PRIMARY KEY,
    user_id INT,
    leave_type_id INT,
    from_date DATETIME,
    to_date DATETIME,
    number_of_days DECIMAL(12,2),
    reason VARCHAR(255),
    status VARCHAR(255),
    created_at DATETIME,
    updated_at DATETIME
);

CREATE TABLE leave_approvals (
    id INT AUTO_INCREMENT PRIMARY KEY,
    leave_application_id INT,
    approver_id INT,
    approval_status VARCHAR(255),
    comments VARCHAR(255),
    approved_date DATETIME,
    created_at DATETIME
);

CREATE TABLE calendar_events (
    id INT AUTO_INCREMENT PRIMARY KEY,
    title VARCHAR(255),
    description VARCHAR(255),
    start_date DATETIME,
    end_date DATETIME,
    location VARCHAR(255),
    is_all_day TINYINT(1),
    event_type VARCHAR(255),
    created_at DATETIME,
    created_by INT,
    updated_at DATETIME,
    updated_by INT
);

CREATE TABLE user_notes (
    id INT AUTO_INCREMENT PRIMARY KEY,
    user_id INT,
    note_content VARCHAR(255),
    created_at DATETIME,
    updated_at DATETIME
);

CREATE TABLE expenses (
    id INT AUTO_INCREMENT PRIMARY KEY,
    user_id INT,
    category_id INT,
    amount DECIMAL(12,2),
    expense_date DATETIME,
    description VARCHAR(255),
    status VARCHAR(255),
    created_at DATETIME
);

CREATE TABLE expense_categories (
    id INT AUTO_INCREMENT PRIMARY KEY,
    category_name VARCHAR(255)
);

CREATE TABLE products (
    id INT AUTO_INCREMENT PRIMARY KEY,
    product_name VARCHAR(255),
    product_code VARCHAR(255),
    is_active TINYINT(1),
    pack VARCHAR(255),
    mrp DECIMAL(12,2),
    pts DECIMAL(12,2),
    ptr DECIMAL(12,2),
    input_rate DECIMAL(12,2),
    gst VARCHAR(255),
    input_scheme VARCHAR(255),
    rate_without_gst DECIMAL(12,2),
    plus_gst DECIMAL(12,2),
    created_at DATETIME,
    updated_at DATETIME
);

CREATE TABLE accompanying_persons (
    id INT AUTO_INCREMENT PRIMARY KEY,
    name VARCHAR(255),
    designation VARCHAR(255),
    contact_number VARCHAR(255),
    is_active TINYINT(1),
    created_at DATETIME,
    updated_at DATETIME
);

CREATE TABLE business_entries (
    id INT AUTO_INCREMENT PRIMARY KEY,
    doctor_id INT,
    product_id INT,
    entry_month INT,
    entry_year INT,
    quantity DECIMAL(12,2),
    amount DECIMAL(12,2),
    created_by INT,
    created_at DATETIME
);

CREATE TABLE user_documents (
    id INT AUTO_INCREMENT PRIMARY KEY,
    user_id INT,
    document_type VARCHAR(255),
    document_number VARCHAR(255),
    document_image_front VARCHAR(255),
    document_image_back VARCHAR(255),
    verified TINYINT(1),
    verified_by INT,
    verified_date DATETIME,
    expiry_date DATETIME,
    notes VARCHAR(255),
    created_at DATETIME,
    updated_at DATETIME
);

CREATE TABLE user_education (
    id INT AUTO_INCREMENT PRIMARY KEY,
    user_id INT,
    degree VARCHAR(255),
    specialization VARCHAR(255),
    institution VARCHAR(255),
    board_university VARCHAR(255),
    tenure VARCHAR(255),
    start_year INT,
    end_year INT,
    grade VARCHAR(255),
    certificate_image VARCHAR(255),
    created_at DATETIME,
    updated_at DATETIME
);

CREATE TABLE user_salary_details (
    id INT AUTO_INCREMENT PRIMARY KEY,
    user_id INT,
    per_km_charges DECIMAL(12,2),
    da DECIMAL(12,2),
    ta DECIMAL(12,2),
    basic_salary DECIMAL(12,2),
    hra DECIMAL(12,2),
    medical_allowance DECIMAL(12,2),
    other_allowances DECIMAL(12,2),
    pf_deduction DECIMAL(12,2),
    other_deductions DECIMAL(12,2),
    effective_from DATETIME,
    effective_to DATETIME,
    is_current TINYINT(1),
    created_at DATETIME,
    updated_at DATETIME
);

CREATE TABLE payslips (
    id INT AUTO_INCREMENT PRIMARY KEY,
    user_id INT,
    month INT,
    year INT,
    basic_salary DECIMAL(12,2),
    hra DECIMAL(12,2),
    da DECIMAL(12,2),
    ta DECIMAL(12,2),
    other_allowances DECIMAL(12,2),
    gross_salary DECIMAL(12,2),
    tax_deduction DECIMAL(12,2),
    pf_deduction DECIMAL(12,2),
    other_deductions DECIMAL(12,2),
    net_salary DECIMAL(12,2),
    file_path VARCHAR(255),
    generated_by INT,
    generated_at DATETIME,
    created_at DATETIME
);

CREATE TABLE daily_work_entries (
    id INT AUTO_INCREMENT PRIMARY KEY,
    user_id INT,
    entry_date DATETIME,
    region_id INT,
    region_name VARCHAR(255),
    doctor_names VARCHAR(255),
    km_distance DECIMAL(12,2),
    task_type VARCHAR(255),
    is_leave TINYINT(1),
    remarks VARCHAR(255),
    status VARCHAR(255),
    created_at DATETIME
);

CREATE TABLE daily_expenses (
    id INT AUTO_INCREMENT PRIMARY KEY,
    user_id INT,
    work_entry_id INT,
    expense_date DATETIME,
    region_name VARCHAR(255),
    km DECIMAL(12,2),
    km_amount DECIMAL(12,2),
    da_amount DECIMAL(12,2),
    ta_amount DECIMAL(12,2),
    other_amount DECIMAL(12,2),
    other_description VARCHAR(255),
    total DECIMAL(12,2),
    status VARCHAR(255),
    approved_by INT,
    approved_at DATETIME,
    created_at DATETIME
);

CREATE TABLE other_expenses (
    id INT AUTO_INCREMENT PRIMARY KEY,
    user_id INT,
    expense_date DATETIME,
    description VARCHAR(255),
    amount DECIMAL(12,2),
    status VARCHAR(255),
    approved_by INT,
    approved_at DATETIME,
    created_at DATETIME
);

CREATE TABLE work_entry_visit_with (
    id INT AUTO_INCREMENT PRIMARY KEY,
    work_entry_id INT,
    user_id INT,
    created_at DATETIME
);

CREATE TABLE sale_entries (
    id INT AUTO_INCREMENT PRIMARY KEY,
    product_id INT,
    month INT,
    year INT,
    quantity DECIMAL(12,2),
    free_quantity VARCHAR(255),
    rate DECIMAL(12,2),
    amount DECIMAL(12,2),
    created_by INT,
    created_at DATETIME
);
